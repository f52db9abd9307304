using UnityEngine;

/// <summary>
/// The match about to be played (ShellManager.gameMatchType): the two teams, the innings, and
/// two ways to play it: Start builds the match and loads it; Auto spends an auto-play boost to
/// simulate it here.
/// </summary>
public class ReadyMenu : ShellMenu
{
	public UILabel labelHome;
	public UILabel labelVisit;
	public UILabel labelInnings;
	public UILabel labelAuto;

	private RosterData opponent;
	private bool userHome;

	/// <summary>
	/// Quick games draw an opponent of the quick difficulty, season games take the scheduled one
	/// (home or away as the schedule says),
	/// cup games the round's.
	/// </summary>
	public override void OnEnter()
	{
		base.OnEnter();
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		userHome = false;
		if (ShellManager.instance.gameMatchType == EMatchType.QuickGame)
		{
			opponent = AppManager.instance.StorageManager.GetRosterData(team.quickData.difficulty);
		}
		else if (ShellManager.instance.gameMatchType == EMatchType.LeagueGame)
		{
			userHome = team.seasonData.finalNum == 0 ? team.seasonData.IsHomeTeam() : team.seasonData.IsHomeTeamInFinal();
			opponent = team.seasonData.GetRosterData();
		}
		else
		{
			opponent = team.cupData.rosterData[team.cupData.roundNum];
		}
		labelHome.text = "HOME: " + (userHome ? team.rosterData.Name : opponent.Name);
		labelVisit.text = "VISITORS: " + (userHome ? opponent.Name : team.rosterData.Name);
		labelAuto.text = "AUTO-PLAY X" + team.autoPlayNum;
		labelInnings.text = "INNINGS: " + (EMatchInnings)AppManager.instance.StoreManager.settingData.gameInnings;
	}

	/// <summary>
	/// Cycles the innings one, three, six, nine.
	/// </summary>
	public void InningsAction()
	{
		SettingData setting = AppManager.instance.StoreManager.settingData;
		setting.gameInnings = (setting.gameInnings + 1) % 4;
		labelInnings.text = "INNINGS: " + (EMatchInnings)setting.gameInnings;
	}

	/// <summary>
	/// A quick game is kept under "QuickGame" (CreateGame does so) for KickMenu to resume. A team
	/// that has not played yet gets the tutorial match.
	/// </summary>
	public void StartAction()
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		SettingData setting = AppManager.instance.StoreManager.settingData;
		EMatchType matchType = ShellManager.instance.gameMatchType;
		GameData game = AppManager.instance.GameManger.CreateGame(matchType, (EMatchInnings)setting.gameInnings, team.rosterData, opponent);
		if (userHome)
		{
			TeamData visiting = game.VisitingTeam;
			game.VisitingTeam = game.HomeTeam;
			game.HomeTeam = visiting;
		}
		AppManager.instance.ActiveGame = game;
		if (matchType == EMatchType.QuickGame && !setting.FirstQuickGameStart)
		{
			setting.FirstQuickGameStart = true;
			Platform.FlurryLogEvent(Flurry.First, FlurryType.FirstQuickGameStart, 0);
		}
		else if (matchType == EMatchType.LeagueGame && !setting.FirstSeasonGameStart)
		{
			setting.FirstSeasonGameStart = true;
			Platform.FlurryLogEvent(Flurry.First, FlurryType.FirstSeasonGameStart, 0);
		}
		else if (matchType == EMatchType.CupGame && !setting.FirstCupGameStart)
		{
			setting.FirstCupGameStart = true;
			Platform.FlurryLogEvent(Flurry.First, FlurryType.FirstCupGameStart, 0);
		}
		if (!team.tutorialsData.firstPlay)
		{
			AppManager.instance.isTutorials = true;
		}
		AppManager.instance.StoreManager.Save();
		GlobeData.nextScene = 1;
		Application.LoadLevel("loading");
	}

	/// <summary>
	/// Without a boost it shows the not-enough note and plays nothing.
	/// </summary>
	public void AutoAction()
	{
		if (AppManager.instance.StoreManager.myTeamData.autoPlayNum <= 0)
		{
			ShellManager.instance.ShowNotEnoughLog();
			return;
		}
		ShellManager.instance.ShowAutoLoading(AutoGame);
	}

	/// <summary>
	/// Simulates the match, stores its result, grants the game reward (reckoned before the result
	/// moves the difficulty, as a played game's) and uses the boost; the end-of-game dialog's OK
	/// goes on as after a played match.
	/// </summary>
	private void AutoGame()
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		int userScore, opponentScore;
		bool win = AppManager.instance.AutoGame(team.rosterData, opponent, out userScore, out opponentScore);
		RewardData reward = AppManager.instance.GetGameReward(win);
		AppManager.instance.StoreMatchupGameResult(ShellManager.instance.gameMatchType, win, true, userScore, opponentScore);
		AppManager.instance.StorageManager.GetReward(reward);
		team.autoPlayNum--;
		AppManager.instance.StoreManager.Save();
		ShellManager.instance.topMenu.Refresh();
		string title = win ? "You Win!" : "You Lost!";
		if (userHome)
		{
			ShellManager.instance.ShowEndOfGame(title, team.rosterData.Name, userScore.ToString(), "-", "-", opponent.Name, opponentScore.ToString(), "-", "-");
		}
		else
		{
			ShellManager.instance.ShowEndOfGame(title, opponent.Name, opponentScore.ToString(), "-", "-", team.rosterData.Name, userScore.ToString(), "-", "-");
		}
	}
}
