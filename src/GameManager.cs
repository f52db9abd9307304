/// <summary>
/// Creates matches.
/// </summary>
public class GameManager
{
	/// <summary>
	/// The user's team visits and the opponent is home; a caller that wants the user at home swaps
	/// HomeTeam and VisitingTeam. The match starts in the top of the first inning with the bases
	/// empty. A quick game also replaces the saved "QuickGame", so it can be resumed.
	/// </summary>
	public GameData CreateGame(EMatchType matchType, EMatchInnings matchInnings, RosterData userTeam, RosterData opponent)
	{
		GameData game = new GameData();
		game.ID = matchType.ToString();
		game.Matchup = matchType;
		game.MatchInnings = matchInnings;
		game.PlayStyle = EPlayStyle.InningOfStart;
		game.VisitingTeam = CreateTeam(userTeam, GlobeData.UserName);
		game.HomeTeam = CreateTeam(opponent, opponent.Name);

		ScoreboardData scoreboard = new ScoreboardData();
		scoreboard.Inning = 1;
		scoreboard.PlayerOnFirst = -1;
		scoreboard.PlayerOnSecond = -1;
		scoreboard.PlayerOnThird = -1;
		game.Scoreboard = scoreboard;

		if (matchType == EMatchType.QuickGame)
		{
			GameDataList list = AppManager.instance.StoreManager.gameDataList;
			list.Remove(game.ID);
			list.Games.Add(game);
		}
		return game;
	}

	/// <summary>
	/// The lineup bats in roster order, and the first starter pitches at full vitality. UsedPitchers
	/// stays null until the pitcher is changed.
	/// </summary>
	private TeamData CreateTeam(RosterData roster, string userName)
	{
		TeamData team = new TeamData();
		team.UserName = userName;
		team.RosterData = roster;
		team.BattingOrder = new int[] { roster.Catcher, roster.FirstBase, roster.SecondBase, roster.ThirdBase, roster.Shortstop,
			roster.LeftField, roster.CenterField, roster.RightField, roster.DesignatedHitter };
		team.Pitcher = roster.Starters[0];
		team.CurrentPitcherVitality = AppManager.instance.GetVitality(team.Pitcher);
		return team;
	}
}
