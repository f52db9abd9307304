/// <summary>
/// Dialog whose Setup does nothing; it only inherits UIDialog behavior.
/// </summary>
public class DialogGetLevelUp : UIDialog
{
	public void Setup()
	{
	}
}
