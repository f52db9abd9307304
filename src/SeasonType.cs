/// <summary>
/// LONG is the 30-game season, SHORT the 8-game one.
/// </summary>
public enum SeasonType
{
	LONG,
	SHORT
}
