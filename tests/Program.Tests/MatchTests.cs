/*
 * Plays quick games through the Game host's text commands and the engine's frame loop, then checks
 * the scoreboard, team records and the dialogs shown. Start seeds Random, opens a fresh save and
 * walks the menus to the first pitch; Until steps Engine.RunFrame and fails the test if its
 * condition is not met in time; ForcedHit installs a TestHit so the next tapped hit gives a chosen
 * result. Tests set Board fields (count, outs, runners, score) directly to reach a situation in
 * few frames. Match and Board are read through AppManager.instance on every access, so they follow
 * whichever game is active.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The match, started from the ready menu and played through the host as a person would.
/// </summary>
public class MatchTests
{
	static GameData Match
	{
		get { return AppManager.instance.ActiveGame; }
	}

	static ScoreboardData Board
	{
		get { return Match.Scoreboard; }
	}

	/// <summary>
	/// A one-inning quick game, by a team that has played before unless tutorial, up to the first
	/// pitch's windup. The random numbers are fixed, so the rare wild pitch or hit by a pitch comes
	/// in the same place each run.
	/// </summary>
	static Game Start(bool tutorial)
	{
		// Set before Run, so any draw made while the save is created and the game starts also
		// comes from the seeded sequence.
		UnityEngine.Random.seed = 1;
		Game game = StartTests.Run(StartTests.NewSave());
		// With firstPlay false the match runs the tutorial; the tutorial test finds it true again
		// once the tutorial has ended.
		AppManager.instance.StoreManager.myTeamData.tutorialsData.firstPlay = !tutorial;
		game.Command("press ShellManager.KickPressed");
		game.Command("press KickMenu.QuickGameAction");
		game.Command("press ReadyMenu.StartAction");
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Contains("Tap to play", game.Command("show"));
		game.Command("press GameplayManager.EndBeginOfGame");
		return game;
	}

	/// <summary>
	/// Runs frames until done, for at most seconds of game time.
	/// </summary>
	static void Until(Func<bool> done, float seconds)
	{
		// Game time advances one Engine.FrameStep per frame, so the loop runs at most about
		// seconds / FrameStep frames; done is checked before each frame, so a condition already
		// met runs none.
		for (float t = 0; t < seconds && !done(); t += Engine.FrameStep)
		{
			Engine.RunFrame();
		}
		Assert.True(done());
	}

	static bool Pitched()
	{
		// The tests treat a ball with no Owner as a released pitch; ForcedHit taps only after
		// that.
		return FieldingManager.instance.Ball.Owner == null;
	}

	/// <summary>
	/// The batter hits the next pitch with the result the debug hit forces.
	/// </summary>
	static void ForcedHit(Game game, BaseballSim.EHitResult result)
	{
		AppManager.instance.testHit = new GameObject("TestHit").AddComponent<TestHit>();
		AppManager.instance.testHit.hitAngle = 45;
		AppManager.instance.testHit.hitResult = result;
		Until(Pitched, 5);
		game.Command("tap GameplayManager.TestHit");
	}

	[Fact]
	public void FourBallsWalkTheBatterToFirstAndBringUpTheNext()
	{
		Game game = Start(false);
		int batter = Match.VisitingTeam.BattingOrder[0];
		// With three balls already on the count, the next ball is the fourth.
		Board.Balls = 3;
		// Strikes are taken back, so the at-bat goes on until the fourth ball.
		Until(() =>
		{
			Board.Strikes = 0;
			return Match.ManOnBase(1);
		}, 60);
		// Ball four puts the first batter of the order on first, makes slot 1 next, and adds no
		// out.
		Assert.Equal(batter, Board.PlayerOnFirst);
		Assert.Equal(1, Match.VisitingTeam.NextBatterSlot);
		Assert.Equal(0, Board.Outs);
	}

	[Fact]
	public void ASwingBeforeThePitchMissesAndTheThirdStrikeIsAnOut()
	{
		Game game = Start(false);
		Board.Strikes = 2;
		game.Command("tap GameplayManager.Hit");
		Until(() => Board.Outs == 1, 5);
		// The strikeout resets the count, makes slot 1 next and puts nobody on first.
		Assert.Equal(0, Board.Strikes);
		Assert.Equal(1, Match.VisitingTeam.NextBatterSlot);
		Assert.False(Match.ManOnBase(1));
	}

	[Fact]
	public void AHomeRunScoresTheRunnerAndTheBatter()
	{
		Game game = Start(false);
		// Placing batter 8 of the order on second gives the home run one runner to score, so the
		// visitors reach 2 runs.
		Board.PlayerOnSecond = Match.VisitingTeam.BattingOrder[8];
		ForcedHit(game, BaseballSim.EHitResult.HomeRun);
		Until(() => Board.VisitingTeamScore == 2, 15);
		Assert.Equal(1, Match.VisitingTeam.hitNum);
		Assert.False(Match.ManOnBase(2));
		Assert.Equal(0, Board.Outs);
	}

	[Fact]
	public void AFlyBallIsCaughtByAFielderForAnOut()
	{
		Game game = Start(false);
		ForcedHit(game, BaseballSim.EHitResult.FlyOut);
		Until(() => FieldingManager.instance.Ball.Owner is Fielder, 10);
		Assert.True(FieldingManager.instance.Ball.Owner.transform.position.magnitude > 40);
		Until(() => Board.Outs == 1, 5);
		Assert.Equal(0, Match.VisitingTeam.hitNum);
	}

	[Fact]
	public void TheThirdOutEndsTheHalfAndTheUserPitchesTheBottom()
	{
		Game game = Start(false);
		// Two outs and a runner on first: the caught fly is the third out, so the half ends with
		// the runner left on.
		Board.Outs = 2;
		Board.PlayerOnFirst = Match.VisitingTeam.BattingOrder[8];
		ForcedHit(game, BaseballSim.EHitResult.FlyOut);
		Until(() => game.Command("show").Contains("[dialogEndOfInning(Clone)]"), 15);
		Assert.Contains("Top 1st", game.Command("show"));
		game.Command("press DialogEndOfInning.PlayAction");
		// After the break the bottom half starts with no outs, empty bases and the user pitching
		// (ThrowBall).
		Assert.Equal(EInningHalf.Bottom, Board.InningHalf);
		Assert.Equal(0, Board.Outs);
		Assert.False(Match.ManOnBase(1));
		Assert.Equal(EGameStyle.ThrowBall, GameplayManager.Instance.gameStyle);
	}

	[Fact]
	public void TheUserPitchesTheChosenTypeToTheChosenSpot()
	{
		Game game = Start(false);
		Board.Outs = 2;
		ForcedHit(game, BaseballSim.EHitResult.FlyOut);
		Until(() => game.Command("show").Contains("[dialogEndOfInning(Clone)]"), 15);
		game.Command("press DialogEndOfInning.PlayAction");
		Pitcher pitcher = FieldingManager.instance.Pitcher;
		// Picks the pitch type at index 1 and the aim 1 3, then starts the meter with the first
		// ThrowAction tap.
		game.Command("press UIPlaying.PitchAction 1");
		game.Command("press UIPlaying.AimAction 1 3");
		game.Command("tap UIPlaying.ThrowAction");
		// Trim strips M, E, T, R, space and % from both ends, so a label of METER 97% parses to
		// 97; the second tap releases once the meter shows 97 or more.
		Until(() => UIPlaying.instance.dialogGame.labelInfo.text.StartsWith("METER ")
			&& int.Parse(UIPlaying.instance.dialogGame.labelInfo.text.Trim('M', 'E', 'T', 'R', ' ', '%')) >= 97, 3);
		game.Command("tap UIPlaying.ThrowAction");
		Until(Pitched, 2);
		Assert.Equal(pitcher.Data.PitchTypes[1], pitcher.currentPitch);
		Assert.Equal(1, Match.VisitingTeam.pitchesNum);
		// Both targets must land within 0.6 of the 1 and 3 passed to AimAction.
		Assert.InRange(pitcher.fHorizontalTarget, 0.4f, 1.6f);
		Assert.InRange(pitcher.fVerticalTarget, 2.4f, 3.6f);
		// The spot the ball is aimed at reads back as the same place on the grid.
		TargetBox box = BaseballSim.instance.targetBox;
		Assert.Equal(3f, box.GetHorizontalPos(box.CalculateTargetWorldPoint(3, 1)), 3);
		Assert.Equal(1f, box.GetVerticalPos(box.CalculateTargetWorldPoint(3, 1)), 3);
		Until(() => Board.Balls + Board.Strikes > 0 || BaseballSim.instance.hitResult != BaseballSim.EHitResult.None, 3);
	}

	[Fact]
	public void AGameLeftWhileTheUserPitchesResumesWithTheUserPitching()
	{
		Game game = Start(false);
		// Midway through the bottom of the 1st, where the user's visiting team pitches.
		Board.InningHalf = EInningHalf.Bottom;
		// The match is set to PlayStyle Nothing before leaving; back brings up the pause dialog,
		// whose HomeAction returns to the menu.
		Match.PlayStyle = EPlayStyle.Nothing;
		game.Command("back");
		game.Command("press DialogPause.HomeAction");
		// The quick game is entered again without ReadyMenu.StartAction, and it resumes in the
		// bottom half with the pitch prompt.
		game.Command("press ShellManager.KickPressed");
		game.Command("press KickMenu.QuickGameAction");
		game.Command("press GameplayManager.EndBeginOfGame");
		Assert.Equal(EInningHalf.Bottom, Board.InningHalf);
		Assert.Contains("CHOOSE PITCH AND TARGET", game.Command("show"));
	}

	[Fact]
	public void AComputerStrikeAtTheTopOfTheZoneCanBeSwungAt()
	{
		Game game = Start(false);
		// The second pitch is then a strike at the top of the zone.
		UnityEngine.Random.seed = 2;
		// Waits for the home team's second pitch to be in flight with at most 0.1 s left before it
		// lands, then swings that late.
		Until(() => Match.HomeTeam.pitchesNum == 2 && Pitched()
			&& FieldingManager.instance.Ball.GetRemainingTimeToLanding() <= 0.1f, 10);
		Assert.True(FieldingManager.instance.Pitcher.IsStrike());
		game.Command("tap GameplayManager.Hit");
		Assert.True(GameplayManager.Instance.didSwing);
	}

	[Fact]
	public void OnlyTheUserDecidesHisOwnRunnersExtraBase()
	{
		Game game = Start(false);
		// The user's single with a runner on second offers the extra base.
		Board.PlayerOnSecond = Match.VisitingTeam.BattingOrder[8];
		ForcedHit(game, BaseballSim.EHitResult.Single);
		Until(() => game.Command("show").Contains("[dialogGoExtraBase(Clone)]"), 15);
		game.Command("press DialogGoExtraBase.StayAction");
		game.Command("press DialogBatterInfo.HitAction");
		Board.Outs = 2;
		ForcedHit(game, BaseballSim.EHitResult.FlyOut);
		Until(() => game.Command("show").Contains("[dialogEndOfInning(Clone)]"), 15);
		game.Command("press DialogEndOfInning.PlayAction");
		// The user pitches the bottom, and the computer's single ends the play.
		Board.PlayerOnSecond = Match.HomeTeam.BattingOrder[8];
		game.Command("press UIPlaying.ThrowAction");
		game.Command("press UIPlaying.ThrowAction");
		ForcedHit(game, BaseballSim.EHitResult.Single);
		// Once the computer's single puts a runner on first, no extra-base dialog must be shown;
		// the last wait lets the play finish.
		Until(() => Match.ManOnBase(1), 15);
		Assert.DoesNotContain("[dialogGoExtraBase(Clone)]", game.Command("show"));
		Until(() => BaseballSim.instance.hitResult == BaseballSim.EHitResult.None, 5);
	}

	[Fact]
	public void TheLastOutEndsTheGameStoresTheResultAndReturnsToTheMenu()
	{
		Game game = Start(false);
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		int played = team.statsData.quickGame[0];
		int money = team.money;
		// Two outs with the home side ahead 1-0: the popout is the user's third out and the game
		// ends in a loss.
		Board.Outs = 2;
		Board.HomeTeamScore = 1;
		ForcedHit(game, BaseballSim.EHitResult.Popout);
		Until(() => game.Command("show").Contains("[dialogEndOfGame(Clone)]"), 15);
		Assert.Contains("You Lost!", game.Command("show"));
		Assert.Equal(played + 1, team.statsData.quickGame[0]);
		Assert.True(team.money > money);
		Assert.Null(AppManager.instance.StoreManager.gameDataList.GetByID("QuickGame"));
		game.Command("press DialogEndOfGame.OKAction");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void AHomeGameWonAfterAChangeOfPitcherIsNoCompleteGame()
	{
		Game game = StartTests.Run(StartTests.NewSave());
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		team.tutorialsData.firstPlay = true;
		// Level 6's third task is a complete game.
		team.levelDataAndDailyTask.levelNum = 6;
		game.Command("press ShellManager.NewSeasonPressed");
		// Seeded just before LongSeason, so the season draw makes the user's team the home side,
		// as the next line checks.
		UnityEngine.Random.seed = 2;
		game.Command("press NewSeasonMenu.LongSeason");
		Assert.True(team.seasonData.IsHomeTeam());
		game.Command("press ShellManager.SeasonGameReadyPressed");
		game.Command("press ReadyMenu.StartAction");
		game.Command("press GameplayManager.EndBeginOfGame");
		Assert.Equal(GlobeData.UserName, Match.HomeTeam.UserName);
		// Changes the user's pitcher mid-game; after that the win must not set the complete-game
		// task flag.
		BaseballSim.instance.ManualPutInNewPitcher(true);
		Board.Outs = 2;
		// With two outs and the user's home side ahead 1-0, the popout ends the game as a win.
		Board.HomeTeamScore = 1;
		game.Command("press UIPlaying.ThrowAction");
		game.Command("press UIPlaying.ThrowAction");
		ForcedHit(game, BaseballSim.EHitResult.Popout);
		Until(() => game.Command("show").Contains("[dialogEndOfGame(Clone)]"), 15);
		Assert.Contains("You Win!", game.Command("show"));
		Assert.False(team.levelDataAndDailyTask.flagLevelTask[2]);
	}

	[Fact]
	public void TheTutorialBatsThreePitchesPitchesOneAndEnds()
	{
		Game game = Start(true);
		Until(() => game.Command("show").Contains("tutorialsBatBall"), 5);
		Assert.Equal(0, Time.timeScale);
		game.Command("press GameplayManager.TutorialsBall");
		game.Command("press GameplayManager.TutorialsStrikeZone");
		Until(() => game.Command("show").Contains("tutorialsTapHit"), 10);
		game.Command("tap GameplayManager.TutorialsHit");
		Until(() => Board.InningHalf == EInningHalf.Bottom, 30);
		game.Command("press UIPlaying.PitchAction 0");
		game.Command("press UIPlaying.ThrowAction");
		game.Command("tap UIPlaying.ThrowAction");
		Until(() => game.Command("show").Contains("tutorialsEnd"), 15);
		// Ending the tutorial sets firstPlay to true and clears isTutorials.
		Assert.True(AppManager.instance.StoreManager.myTeamData.tutorialsData.firstPlay);
		game.Command("press GameplayManager.TutorialsEnd");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(AppManager.instance.isTutorials);
	}
}
