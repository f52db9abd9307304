/// <summary>
/// The question a DialogRequest asks.
/// </summary>
public enum RequestType
{
	Restart,
	Inactive
}
