/*
 * Checks the start: a first run creating and saving the team, a restart reading it back, the back
 * key's exit dialog, how the dialog stack orders by distance, and the play menu. Run and NewSave
 * are shared with MenuTests.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The start as the program runs it: the loading scene, the menu scene and the saved team.
/// </summary>
public class StartTests
{
	/// <summary>
	/// Starts the game on the saved game in prefs, as the start command does. The statics that a
	/// restart would clear and the last test may have left go first: the back key's stack of
	/// dialogs and the next scene.
	/// </summary>
	public static Game Run(string prefs)
	{
		// No instance exists before the first start, so there is nothing to clear.
		if (BackKeyManager.Instance != null)
		{
			BackKeyManager.Instance.PopAllFromStack();
		}
		GlobeData.nextScene = 0;
		// The path is set before Start so the save is read from and written to this file.
		PlayerPrefs.FilePath = prefs;
		Game game = new Game();
		game.Start();
		return game;
	}

	public static string NewSave()
	{
		// A random name gives each test its own save.
		return Path.Combine(Path.GetTempPath(), "program-test-" + Path.GetRandomFileName());
	}

	[Fact]
	public void AFirstRunCreatesAndSavesTheTeamAndARestartLoadsIt()
	{
		string prefs = NewSave();
		// Ticks are taken before the run so firstTime can be checked to fall within it.
		long before = System.DateTime.Now.Ticks;
		Game game = Run(prefs);
		Assert.Equal("menu", Application.loadedLevelName);
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		Assert.True(team.isFirst);
		Assert.InRange(team.firstTime, before, System.DateTime.Now.Ticks);
		Assert.NotNull(team.rosterData);
		Assert.Contains("[mainMenu]", game.Command("show"));
		Assert.True(File.Exists(prefs));
		team.money = 1234;
		AppManager.instance.StoreManager.Save();

		Run(prefs);
		MyTeamData again = AppManager.instance.StoreManager.myTeamData;
		// NotSame shows the restart built a new team from the file; the money of 1234 proves it
		// read the save.
		Assert.NotSame(team, again);
		Assert.Equal(1234, again.money);
		Assert.Equal(team.rosterData.Name, again.rosterData.Name);
		Assert.Equal(team.rosterData.Catcher, again.rosterData.Catcher);
	}

	[Fact]
	public void TheBackKeyOnTheMainMenuOpensTheExitDialogAndASecondClosesIt()
	{
		Game game = Run(NewSave());
		game.Command("back");
		Assert.Contains("[dialogExitGame(Clone)]", game.Command("show"));
		game.Command("back");
		Assert.DoesNotContain("dialogExitGame", game.Command("show"));
		// Null means the stack is empty once the dialog closes.
		Assert.Null(BackKeyManager.Instance.PopFromStack());
		Assert.Same(ShellManager.instance.mainMenu, ShellManager.instance.activeMenu);
	}

	[Fact]
	public void ADialogNearerTheCameraThanTheTopTakesItsPlaceAmongSixteen()
	{
		Run(NewSave());
		BackKeyManager stack = BackKeyManager.Instance;
		stack.SetUIReferenceCamera(new GameObject("camera"));
		for (int i = 1; i <= 16; i++)
		{
			GameObject dialog = new GameObject("dialog" + i);
			// Dialog i sits at depth i, so the sixteen stack in order with dialog16 on top.
			dialog.transform.position = new Vector3(0, 0, i);
			stack.AddToStack(dialog);
		}
		GameObject between = new GameObject("between");
		between.transform.position = new Vector3(0, 0, 10.5f);
		// The insert runs on a background thread with a five-second join, so a hang fails the test
		// instead of blocking it.
		System.Threading.Thread insert = new System.Threading.Thread(() => stack.AddToStack(between)) { IsBackground = true };
		insert.Start();
		Assert.True(insert.Join(5000));
		// Six pops remove dialogs 16 down to 11; the one at 10.5 must come next.
		for (int i = 16; i > 10; i--)
		{
			stack.RemoveFromStack(stack.PopFromStack()._obj);
		}
		Assert.Same(between, stack.PopFromStack()._obj);
		// The camera is cleared so later tests start without it.
		stack.SetUIReferenceCamera(null);
	}

	[Fact]
	public void ThePlayMenuShowsItsEntriesAndTheCupFee()
	{
		Game game = Run(NewSave());
		game.Command("press ShellManager.KickPressed");
		string shown = game.Command("show");
		Assert.Contains("[kickMenu]", shown);
		int fee = AppManager.instance.StorageManager.TournamentDataList.GetEntryFeeNum(AppManager.instance.StoreManager.myTeamData.cupDiffNum);
		Assert.Contains(fee.ToString(), shown);
		// A new save shows both the season and the cup as locked.
		Assert.Contains("lockSeason\n  lockCup", shown);
		Assert.DoesNotContain("[mainMenu]", shown);
	}
}
