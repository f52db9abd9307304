/// <summary>
/// Right is 0, the default; DialogPlayerInfo shows L only for Left.
/// </summary>
public enum EHandedness
{
	Right,
	Left
}
