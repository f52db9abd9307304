using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The batting challenge, entered from the play menu on a saved team that has it unlocked.
/// </summary>
public class ChallengeTests
{
	static MyTeamData Team
	{
		get { return AppManager.instance.StoreManager.myTeamData; }
	}

	/// <summary>
	/// A saved level-4 team with the challenge unlocked and the given record, with batter (if any)
	/// at every place of the lineup; the game restarted on it, in the play menu.
	/// </summary>
	static Game SavedTeam(string prefs, int record, int batter)
	{
		StartTests.Run(prefs);
		Team.unlockBatterChallenge = true;
		Team.levelDataAndDailyTask.levelNum = 4;
		Team.ChallengeRecrod = record;
		RosterData r = Team.rosterData;
		if (batter > 0)
		{
			r.Catcher = r.FirstBase = r.SecondBase = r.ThirdBase = r.Shortstop = r.LeftField = r.CenterField = r.RightField = r.DesignatedHitter = batter;
		}
		AppManager.instance.StoreManager.Save();
		Game game = StartTests.Run(prefs);
		game.Command("press ShellManager.KickPressed");
		return game;
	}

	/// <summary>
	/// One challenge to its end dialog, swinging at each pitch a swing's time and a frame before it
	/// reaches the bat (or taking every pitch); returns what the end shows, then goes back to the menu.
	/// </summary>
	static string Play(Game game, bool swing)
	{
		game.Command("press ShellManager.ChallengePressed");
		Assert.Equal("challenge", Application.loadedLevelName);
		Ball ball = FieldingManager.instance.Ball;
		string shown = "";
		for (int frame = 0; frame < 30 * 600 && !(shown = game.Command("show")).Contains("dialogEndOfGame"); frame++)
		{
			game.Command("wait 0.0333");
			if (swing && !ball.HasBeenCaught() && ball.Duration - ball.CurrentTime() < Batter.SwingTime + 0.04f)
			{
				game.Command("tap HitChallenge.Hit");
			}
		}
		Assert.Contains("OUTS 3", shown);
		game.Command("press DialogEndOfGame.OKAction");
		return shown;
	}

	[Fact]
	public void AChallengeEndedByThreeOutsStoresItsRecordAndUpdatesTheTwoTasks()
	{
		string prefs = StartTests.NewSave();
		Game game = SavedTeam(prefs, 0, 1082);
		string shown = "";
		// A ten-star slugger's home runs are likely, not certain: a challenge without one is played again.
		for (int i = 0; i < 3 && Team.ChallengeRecrod == 0; i++)
		{
			shown = Play(game, true);
		}
		int score = Team.ChallengeRecrod;
		Assert.True(score > 0);
		Assert.Contains("SCORE " + score + "\n", shown);
		int streak = int.Parse(Regex.Match(shown, @"Best streak\n +(\d+)").Groups[1].Value);
		Assert.InRange(streak, 1, score);
		Assert.Equal(new bool[] { streak >= 2, false, score >= 3 }, Team.levelDataAndDailyTask.flagLevelTask);
		Assert.True(AppManager.instance.StoreManager.settingData.FirstBatterChallengeFinish);
		Assert.Contains("Record: " + score, game.Command("show"));

		StartTests.Run(prefs);
		Assert.Equal(score, Team.ChallengeRecrod);
	}

	[Fact]
	public void ALowerScoreKeepsTheRecord()
	{
		Game game = SavedTeam(StartTests.NewSave(), 50, 0);
		Assert.Contains("SCORE 0\n", Play(game, false));
		Assert.Equal(50, Team.ChallengeRecrod);
		Assert.Contains("Record: 50", game.Command("show"));
	}
}
