/// <summary>
/// Statistics kept over the user's games.
/// </summary>
public static class Achievements
{
	/// <summary>
	/// Counts the finished game for the user's team and for each player of its batting order and
	/// its current pitcher, and saves.
	/// </summary>
	public static void UpdateUserAchievementDataAtEndOfGame(GameData game, bool userIsHome)
	{
		MyStatsData statsData = AppManager.instance.StoreManager.myTeamData.statsData;
		TeamData team = userIsHome ? game.HomeTeam : game.VisitingTeam;
		statsData.team.Add(EStats.GamesPlayed, 1);
		foreach (int id in team.BattingOrder)
		{
			AddGame(statsData.playerStats, id);
		}
		AddGame(statsData.playerStats, team.Pitcher);
		AppManager.instance.StoreManager.Save();
	}

	private static void AddGame(DictionaryOfStats playerStats, int id)
	{
		Stats stats;
		if (!playerStats.Items.TryGetValue(id.ToString(), out stats))
		{
			stats = new Stats();
			playerStats.Items[id.ToString()] = stats;
		}
		stats.Add(EStats.GamesPlayed, 1);
	}
}
