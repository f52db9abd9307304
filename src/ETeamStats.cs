/// <summary>
/// Columns of the team record. Games, Wins and Titles index the five-entry arrays of MyStatsData;
/// Losses and PCT are computed from games and wins.
/// </summary>
public enum ETeamStats
{
	Games = 0,
	Wins = 1,
	Losses = 2,
	PCT = 3,
	Titles = 4
}
