using UnityEngine;

/// <summary>
/// The menu scene's hint overlay. bg dims the screen and blocks the back key, the hands point at
/// what to press and firstSeason holds the season screen's steps. Each hint shows until its
/// MyTutorials flag is set and saved.
/// </summary>
public class TutorialsManager : MonoInstance<TutorialsManager>
{
	public GameObject bg;
	public GameObject handMenu;
	public GameObject handDraft;
	public GameObject handStats;
	/// <summary>
	/// Play menu hands: 0 quick game, 1 season, 2 cup, 3 batter challenge.
	/// </summary>
	public GameObject[] handKick;
	public GameObject handDraftSpin;
	public GameObject[] firstSeason;
	/// <summary>
	/// The season step shown, an index of firstSeason.
	/// </summary>
	public int id;

	private MyTutorials Data
	{
		get { return AppManager.instance.StoreManager.myTeamData.tutorialsData; }
	}

	/// <summary>
	/// First visit of the play menu: the overlay points at Quick Game, which then starts the
	/// first-play game.
	/// </summary>
	public void SetFirstMain(ControlStateController c)
	{
		if (!Data.firstMain)
		{
			bg.SetActiveRecursively(true);
			handKick[0].SetActiveRecursively(true);
			Data.firstMain = true;
			AppManager.instance.StoreManager.Save();
		}
	}

	public void SetSeasonKick(ControlStateController c)
	{
		handKick[1].SetActiveRecursively(true);
	}

	public void SetCupKick(ControlStateController c)
	{
		handKick[2].SetActiveRecursively(true);
	}

	/// <summary>
	/// The challenge is another scene, so this hint counts as seen once shown.
	/// </summary>
	public void SetChallengeKick(ControlStateController c)
	{
		handKick[3].SetActiveRecursively(true);
		Data.firstChallengeKick = true;
		AppManager.instance.StoreManager.Save();
	}

	public void SetFirstSeasonKick()
	{
		if (!Data.firstSeasonKick)
		{
			handKick[1].SetActiveRecursively(false);
			Data.firstSeasonKick = true;
			AppManager.instance.StoreManager.Save();
		}
	}

	public void SetFirstCup()
	{
		if (!Data.firstCupKick)
		{
			handKick[2].SetActiveRecursively(false);
			Data.firstCupKick = true;
			AppManager.instance.StoreManager.Save();
		}
	}

	public void ExitKick()
	{
		bg.SetActiveRecursively(false);
		for (int i = 0; i < handKick.Length; i++)
		{
			handKick[i].SetActiveRecursively(false);
		}
	}

	public void SetHandFalse()
	{
		handMenu.SetActiveRecursively(false);
		handDraft.SetActiveRecursively(false);
		handStats.SetActiveRecursively(false);
		handDraftSpin.SetActiveRecursively(false);
		for (int i = 0; i < handKick.Length; i++)
		{
			handKick[i].SetActiveRecursively(false);
		}
	}

	public void SetFirstFeild()
	{
		if (!Data.firstFieldMain)
		{
			Data.firstFieldMain = true;
			AppManager.instance.StoreManager.Save();
		}
	}

	/// <summary>
	/// Shows season step id under the overlay; NextSeason moves on.
	/// </summary>
	public void SetSeason(ControlStateController c)
	{
		bg.SetActiveRecursively(true);
		firstSeason[id].SetActiveRecursively(true);
	}

	/// <summary>
	/// Tapping a season step shows the next one; after the last the overlay goes and the season
	/// tutorial counts as done.
	/// </summary>
	public void NextSeason()
	{
		firstSeason[id].SetActiveRecursively(false);
		id++;
		if (id < firstSeason.Length)
		{
			firstSeason[id].SetActiveRecursively(true);
		}
		else
		{
			bg.SetActiveRecursively(false);
			Data.firstSeasonPlay = true;
			AppManager.instance.StoreManager.Save();
		}
	}

	/// <summary>
	/// First visit of the draft store with a pick to spend: the hand moves from the side menu to
	/// the spin button.
	/// </summary>
	public void SetFirstDraft(ControlStateController c)
	{
		handDraft.SetActiveRecursively(false);
		handDraftSpin.SetActiveRecursively(true);
		Data.firstDraftMain = true;
		AppManager.instance.StoreManager.Save();
	}
}
