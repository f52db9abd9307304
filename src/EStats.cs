/// <summary>
/// Counted statistics kept in Stats.
/// </summary>
public enum EStats
{
	GamesPlayed
}
