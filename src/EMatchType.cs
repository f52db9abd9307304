/// <summary>
/// Values run 0 to 2, so an unset field reads as QuickGame.
/// </summary>
public enum EMatchType
{
	QuickGame,
	LeagueGame,
	CupGame
}
