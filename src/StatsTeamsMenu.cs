using UnityEngine;

/// <summary>
/// The team's record: games, wins, losses and PCT of all games, the season, the cup and quick
/// games.
/// </summary>
public class StatsTeamsMenu : ShellMenu
{
	/// <summary>
	/// One line per record: all games, season, cup, quick game.
	/// </summary>
	public UILabel[] labelRecord;

	public override void OnEnter()
	{
		base.OnEnter();
		MyStatsData stats = AppManager.instance.StoreManager.myTeamData.statsData;
		SetRecord(0, "ALL GAMES", stats.allGame);
		SetRecord(1, "SEASON", stats.season);
		SetRecord(2, "CUP", stats.cup);
		SetRecord(3, "QUICK GAME", stats.quickGame);
	}

	private void SetRecord(int line, string name, int[] arry)
	{
		MyStatsData stats = AppManager.instance.StoreManager.myTeamData.statsData;
		labelRecord[line].text = name + "  G " + stats.GetStatsByArry(arry, ETeamStats.Games) + "  W " + stats.GetStatsByArry(arry, ETeamStats.Wins)
			+ "  L " + stats.GetStatsByArry(arry, ETeamStats.Losses) + "  PCT " + stats.GetStatsByArry(arry, ETeamStats.PCT);
	}
}
