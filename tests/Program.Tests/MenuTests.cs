/*
 * Each test starts a fresh save through StartTests.Run, drives the menus with the host's text
 * commands ("press", "wait", "show") and then checks both the shown screen text and the saved
 * team. Several tests write team fields directly before pressing, to reach a state such as a
 * stocked boost, finished level tasks or a cup in a later round. Where an outcome rests on random
 * draws, UnityEngine.Random.seed is fixed just before the press that draws them, so the result
 * repeats. Team reads AppManager on every use, so after a second Run it returns the reloaded team
 * rather than the earlier object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu scene, pressed as a person would through the host.
/// </summary>
public class MenuTests
{
	static MyTeamData Team
	{
		get { return AppManager.instance.StoreManager.myTeamData; }
	}

	[Fact]
	public void AQuickGameStartBuildsTheMatchKeepsItAndAsksForTheLoadingScene()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		game.Command("press ShellManager.KickPressed");
		game.Command("press KickMenu.QuickGameAction");
		game.Press("ReadyMenu.StartAction", null);
		// The loader is swapped after the start press, so the list records only the scene requests
		// made while the next frame runs; exactly one, "loading", is expected.
		List<string> requested = new List<string>();
		Engine.SceneLoader = requested.Add;
		Engine.RunFrame();

		GameData active = AppManager.instance.ActiveGame;
		Assert.Equal(EMatchType.QuickGame, active.Matchup);
		Assert.Equal(EPlayStyle.InningOfStart, active.PlayStyle);
		Assert.Equal(1, active.Scoreboard.Inning);
		Assert.Equal(EInningHalf.Top, active.Scoreboard.InningHalf);
		Assert.False(active.ManOnBase(1) || active.ManOnBase(2) || active.ManOnBase(3));
		// Same, not Equal: the active game must be the very object stored under the "QuickGame"
		// id.
		Assert.Same(active, AppManager.instance.StoreManager.gameDataList.GetByID("QuickGame"));
		Assert.True(AppManager.instance.StoreManager.settingData.FirstQuickGameStart);
		Assert.True(AppManager.instance.isTutorials);
		Assert.Equal(1, GlobeData.nextScene);
		Assert.Equal(new[] { "loading" }, requested);
	}

	[Fact]
	public void AutoPlayStoresTheResultAndUsesTheBoost()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		// One boost; the auto press should use it, taking autoPlayNum from 1 to 0.
		Team.autoPlayNum = 1;
		game.Command("press ShellManager.KickPressed");
		game.Command("press KickMenu.QuickGameAction");
		game.Command("press ReadyMenu.AutoAction");
		// The wait lets the auto-played game reach its end dialog before the screen is read.
		game.Command("wait 1");
		Assert.Contains("[dialogEndOfGame(Clone)]", game.Command("show"));
		Assert.Equal(0, Team.autoPlayNum);
		// The quick-game count goes from 0 to 1, and the stats screen shows that same count after
		// "G".
		Assert.Equal(1, Team.statsData.quickGame[0]);
		game.Command("press ShellManager.StatsTeamsPressed");
		Assert.Contains("QUICK GAME  G 1", game.Command("show"));
	}

	[Fact]
	public void AutoPlayWithoutABoostPlaysNothing()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		game.Command("press ShellManager.KickPressed");
		game.Command("press KickMenu.QuickGameAction");
		// autoPlayNum keeps its new-save value here, so the press is refused and no game is
		// counted in allGame[0].
		game.Command("press ReadyMenu.AutoAction");
		Assert.Contains("Not enough money!", game.Command("show"));
		Assert.Equal(0, Team.statsData.allGame[0]);
	}

	[Fact]
	public void TheLevelUpRaisesTheLevelUnlocksItsRewardAndGoesOnWithoutLooping()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		// All three level tasks are marked done, which lets the level-up go through from 1 to 2;
		// afterwards no tasks are counted as done.
		Team.levelDataAndDailyTask.flagLevelTask = new bool[] { true, true, true };
		game.Command("press ShellManager.SetLevelUp");
		Assert.Contains("LEVEL UP! Lv.2", game.Command("show"));
		Assert.Equal(2, Team.levelDataAndDailyTask.levelNum);
		Assert.True(Team.unlockSeason);
		Assert.Equal(0, Team.levelDataAndDailyTask.GetTaskNum());
		game.Command("press ShellManager.SetReward");
		Assert.Contains("Unlock Season", game.Command("show"));
		game.Command("press RewardMenu.ContinueAction");
		// After the reward the main menu is active again, not the level-up screen.
		Assert.Same(ShellManager.instance.mainMenu, ShellManager.instance.activeMenu);
	}

	[Fact]
	public void ADraftSpinUsesThePickAndThePlayerJoinsTheTeam()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		// The fourth spin item uses draftNum[3], so pressing item 4 takes the pick count from 1 to
		// 0.
		Team.draftNum[3] = 1;
		game.Command("press ShellManager.StoreDraftPressed");
		game.Command("press DraftItem.SpinAction 4");
		game.Command("wait 2");
		Assert.Equal(0, Team.draftNum[3]);
		// A pick of the best kind beats the weakest player of his place, who goes inactive.
		Assert.Equal(1, Team.inactiveBatter.Count + Team.inactivePitcher.Count);
		Assert.Contains("Player placed at", game.Command("show"));
	}

	[Fact]
	public void AFreeAgentIsRefusedWithoutTheMoneyAndBoughtWithIt()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		game.Command("press ShellManager.StoreFreeAgentsPressed");
		// A new save lacks the money for the first agent, so nothing joins the team.
		game.Command("press FreePlayerItem.BuyAction 1");
		Assert.Contains("Not enough money!", game.Command("show"));
		Assert.Empty(Team.inactiveBatter);

		// The first agent's id is read before buying, because a bought agent leaves the free list.
		int agent = AppManager.instance.StorageManager.GetFreeAgentIds()[0];
		Team.money = 10000;
		game.Command("press FreePlayerItem.BuyAction 1");
		// The price is rating times freeAgentStarPrice; for a rating of 3 and star price p, money
		// ends at 10000 − 3p.
		Assert.Equal(10000 - AppManager.instance.StorageManager.GetPlayerByID(agent).OverallRating * GlobeData.freeAgentStarPrice, Team.money);
		Assert.DoesNotContain(agent, AppManager.instance.StorageManager.GetFreeAgentIds());
	}

	[Fact]
	public void ASwapPutsEachPlayerInTheOthersPlace()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		// Both ids are kept before the swap; the checks take row 1 as the catcher and pick 1 as
		// the first baseman.
		int catcher = Team.rosterData.Catcher, first = Team.rosterData.FirstBase;
		game.Command("press ShellManager.TeamBatterPressed");
		game.Command("press TeamRosterItem.SwapAction 1");
		game.Command("press SwapPlayerItem.PickAction 1");
		Assert.Equal(first, Team.rosterData.Catcher);
		Assert.Equal(catcher, Team.rosterData.FirstBase);
	}

	[Fact]
	public void TheDailyBonusIsGivenOnceADay()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		game.Command("press ShellManager.ShowDialogDailyBonus");
		game.Command("press DialogDailyBonus.ClaimAction");
		// Money ends equal to the first day's bonus, so a new save starts with none; the second
		// claim on the same day adds nothing.
		Assert.Equal(GlobeData.dailyBonusNum[0][0], Team.money);
		game.Command("press ShellManager.ShowDialogDailyBonus");
		game.Command("press DialogDailyBonus.ClaimAction");
		Assert.Equal(GlobeData.dailyBonusNum[0][0], Team.money);
		Assert.Contains("COME BACK TOMORROW!", game.Command("show"));
	}

	[Fact]
	public void TheCupFeeIsRefusedWithTooLittleMoney()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		// One below the fee is the largest amount that must still be refused.
		Team.money = AppManager.instance.StorageManager.TournamentDataList.GetEntryFeeNum(Team.cupDiffNum) - 1;
		game.Command("press ShellManager.KickPressed");
		game.Command("press KickMenu.CupAction");
		Assert.Contains("Not enough money!", game.Command("show"));
		Assert.Null(Team.cupData);
		Assert.Same(ShellManager.instance.kickMenu, ShellManager.instance.activeMenu);
	}

	[Fact]
	public void ATradeFromTheTeamScreenKeepsTheScreenWithoutTheInactivePlayers()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		// Four inactive batters make the screen ask for a trade; accepting clears them for one
		// pick in draftNum[3].
		Team.inactiveBatter.AddRange(new int[] { 1046, 1047, 1048, 1049 });
		game.Command("press ShellManager.TeamBatterPressed");
		game.Command("press DialogRequest.YesAction");
		Assert.Empty(Team.inactiveBatter);
		Assert.Equal(1, Team.draftNum[3]);
		string shown = game.Command("show");
		Assert.Contains("[teamBatterMenu]", shown);
		Assert.DoesNotContain(AppManager.instance.StorageManager.GetPlayerByID(1046).PlayerName, shown);
	}

	[Fact]
	public void DailyTasksCollectedYesterdayAreDrawnAnewAtZeroAndPayTheirReward()
	{
		string prefs = StartTests.NewSave();
		StartTests.Run(prefs);
		MyLevelDataAndDailyTask data = Team.levelDataAndDailyTask;
		// The task day is moved back one day with every task done and collected, then saved so the
		// restart reads it.
		data.dailyTaskDay = DateTime.Today.AddDays(-1).Ticks;
		data.numDailyTask = new int[] { 1, 1, 1 };
		data.flagDailyTask = new bool[] { true, true, true };
		data.flagCollect = new bool[] { true, true, true };
		AppManager.instance.StoreManager.Save();

		// The seed is fixed before the restart so the same three tasks are drawn each run.
		UnityEngine.Random.seed = 1;
		Game game = StartTests.Run(prefs);
		// The restart replaced the team, so the task data is read again.
		data = Team.levelDataAndDailyTask;
		DailyTaskDataList table = AppManager.instance.StorageManager.DailyTaskDataList;
		game.Command("press ShellManager.ShowDialogDailyTask");
		string shown = game.Command("show");
		for (int i = 0; i < 3; i++)
		{
			Assert.False(data.flagDailyTask[i] || data.flagCollect[i]);
			// Each new task shows its name, its info and progress 0 out of its total.
			Assert.Contains(table.GetName(data.dailyTaskID[i]) + "\n  " + table.GetInfo(data.dailyTaskID[i])
				+ "\n  0/" + table.GetTotalNumofTask(data.dailyTaskID[i]), shown);
		}
		// The draw goes on only on a later day, and each reward comes from its row's pack.
		Assert.Equal(DateTime.Today.Ticks, data.dailyTaskDay);
		// The slot whose reward has type 3; collecting it later raises money from 0 by exactly its
		// number.
		int slot = Array.FindIndex(data.rewardDailyTask, reward => reward.type == 3);
		Assert.Contains("X" + data.rewardDailyTask[slot].num, shown);
		// RewardPackId counts from 1, so an id of "2" reads RewardsPackData[1].
		int pack = int.Parse(table.DailyTaskData[data.dailyTaskID[slot]].RewardPackId);
		Assert.Contains(data.rewardDailyTask[slot].num, AppManager.instance.StorageManager.RewardsPackDataList.RewardsPackData[pack - 1].itemNum);

		// The task is marked done by hand so the collect press can pay out; the item number counts
		// from 1.
		data.flagDailyTask[slot] = true;
		game.Command("press TaskItem.CollectAction " + (slot + 1));
		Assert.Equal(data.rewardDailyTask[slot].num, Team.money);
		Assert.True(data.flagCollect[slot]);
	}

	/// <summary>
	/// An auto-played cup game; the random numbers are fixed, so it ends as asked.
	/// </summary>
	static void AutoPlayCupGame(Game game, int seed)
	{
		// The seed is set after the ready press and before the auto press, so the game's draws
		// start from it.
		game.Command("press ShellManager.CupGameReadyPressed");
		UnityEngine.Random.seed = seed;
		game.Command("press ReadyMenu.AutoAction");
		game.Command("wait 1");
		game.Command("press DialogEndOfGame.OKAction");
	}

	[Fact]
	public void ALostCupLeavesTheDifficultyAndATitleStillCounts()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		// Difficulty 2, one title in a row, two boosts for two auto games and enough money for
		// both entry fees.
		Team.cupDiffNum = 2;
		Team.cupContinuousNum = 1;
		Team.autoPlayNum = 2;
		Team.money = 100000;
		game.Command("press ShellManager.KickPressed");
		game.Command("press KickMenu.CupAction");
		// Seed 1 makes this game end at rank 1; the continue then ends the cup and difficulty
		// stays at 2.
		AutoPlayCupGame(game, 1);
		Assert.Equal(1, Team.matchResult.rank);
		game.Command("press RewardMenu.ContinueAction");
		Assert.Null(Team.cupData);
		Assert.Equal(2, Team.cupDiffNum);

		game.Command("press KickMenu.CupAction");
		// The new cup is moved to round 3 before its game; seed 12 ends it at rank 5, and the run
		// of titles stays at 1.
		Team.cupData.roundNum = 3;
		AutoPlayCupGame(game, 12);
		Assert.Equal(5, Team.matchResult.rank);
		game.Command("press RewardMenu.ContinueAction");
		Assert.Equal(1, Team.cupContinuousNum);
	}

	[Fact]
	public void ASeasonAwayGameHasTheUserAsVisitorsWhenShownAndPlayed()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		game.Command("press ShellManager.NewSeasonPressed");
		// With these random numbers the season opens away; the season screen shows that game.
		UnityEngine.Random.seed = 1;
		// Seed 1 makes the long season open with an away game.
		game.Command("press NewSeasonMenu.LongSeason");
		Assert.False(Team.seasonData.IsHomeTeam());
		game.Command("press ShellManager.SeasonGameReadyPressed");
		Assert.Contains("VISITORS: My Team", game.Command("show"));
		game.Command("press ReadyMenu.StartAction");
		// The start press here loads "main" directly, and the user's team is the visitor there
		// too.
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Equal(GlobeData.UserName, AppManager.instance.ActiveGame.VisitingTeam.UserName);
	}

	[Fact]
	public void TheShortSeasonsPlayoffsShowTheRecordsOfItsEightGames()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		game.Command("press ShellManager.NewSeasonPressed");
		game.Command("press NewSeasonMenu.ShortSeason");
		MySeasonData season = Team.seasonData;
		// Six wins with gameNum 9 must set the playoffs; the user's record shows 6-2 of eight
		// games and a winless team 0-8.
		season.victory[0] = 6;
		season.gameNum = 9;
		season.SetRegularRank();
		Assert.True(season.SetFinalFirstArry());
		game.Command("press ShellManager.KickPressed");
		game.Command("press KickMenu.SeasonAction");
		string shown = game.Command("show");
		Assert.Contains("  6-2\n", shown);
		Assert.Contains("  0-8\n", shown);
	}
}
