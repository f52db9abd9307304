/*
 * Lets the player start a billing request, raise the stadium level and collect daily gems, all
 * from the stadium stored in the team data. Level-up and claim edit that shared data, save through
 * StoreManager and refresh the menus. The purchase callback, level-up and claim all end in
 * UpdateDialog, which rebuilds the visible state from the stadium's level and readiness.
 * GlobeData.fieldGem gives the level-up cost and GlobeData.fieldGet the daily reward, both indexed
 * by the current level.
 */
using UnityEngine;

public class DialogField : UIDialog
{
	public GameObject buyObj;

	public GameObject collectObj;

	public UILabel labelLevel;

	public UILabel labelLevelUp;

	public UILabel labelCollectNum;

	public UILabel labelCollect;

	public GameObject todayLabel;

	public GameObject levelUpObj;

	public GameObject collectedObj;

	public GameObject buttonCollectObj;

	public GameObject field1;

	public GameObject field2;

	public void BuyAction()
	{
		Platform.Billing(12, OnPurchaseSuccess);
	}

	public void CloseAction()
	{
		Close();
		// The feature view comes back only when no buy menu is open in the shell.
		if (ShellManager.instance != null && !ShellManager.instance.IsBuyMenu())
		{
			Platform.ShowFeatureView();
		}
	}

	public void GetDailyAction()
	{
		StadiumData stadiumData = AppManager.instance.StoreManager.myTeamData.stadiumData;
		// IsReady gates the claim, and when it is false nothing happens. SetTime runs before Save,
		// so the new claim time is stored together with the added gems.
		if (stadiumData.IsReady())
		{
			Platform.FlurryLogEvent(Flurry.Field, FlurryType.ClaimCount, 0);
			MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
			AppManager.instance.StoreManager.myTeamData.gem += GlobeData.fieldGet[stadiumData.level];
			stadiumData.SetTime();
			AppManager.instance.StoreManager.Save();
			ShellManager.instance.topMenu.Refresh();
			UpdateDialog();
			ShellManager.instance.mainMenu.Refresh();
		}
	}

	public void LevelUpAction()
	{
		StadiumData stadiumData = AppManager.instance.StoreManager.myTeamData.stadiumData;
		// The cost is read at the current level before the increment; at level 3 it charges
		// fieldGem[3] and then moves to level 4.
		if (AppManager.instance.StoreManager.myTeamData.gem >= GlobeData.fieldGem[stadiumData.level])
		{
			MonoInstance<AudioManager>.instance.PlaySound(SoundIds.PurchaseSuccess);
			AppManager.instance.StoreManager.myTeamData.gem -= GlobeData.fieldGem[stadiumData.level];
			stadiumData.level++;
			Platform.FlurryLogEvent(Flurry.Field, FlurryType.Level, stadiumData.level);
			AppManager.instance.StoreManager.Save();
			ShellManager.instance.topMenu.Refresh();
			UpdateDialog();
		}
		else
		{
			ShellManager.instance.ShowNotEnoughLog();
		}
	}

	private void OnPurchaseSuccess()
	{
		AudioManager instance = MonoInstance<AudioManager>.instance;
		instance.PlaySound(SoundIds.PurchaseSuccess);
		UpdateDialog();
	}

	public void Setup()
	{
		MonoInstance<TutorialsManager>.instance.SetHandFalse();
		UpdateDialog();
		MonoInstance<TutorialsManager>.instance.SetFirstFeild();
		Platform.HideFeatureView();
	}

	public void ShowLevel()
	{
		ShellManager.instance.ShowDialogFieldLevel();
	}

	public void UpdateDialog()
	{
		StadiumData stadiumData = AppManager.instance.StoreManager.myTeamData.stadiumData;
		// With no stadium, only the buy panel is shown and no labels are read.
		if (stadiumData == null)
		{
			buyObj.SetActiveRecursively(true);
			collectObj.SetActiveRecursively(false);
			return;
		}
		buyObj.SetActiveRecursively(false);
		collectObj.SetActiveRecursively(true);
		labelLevel.text = "LEVEL." + stadiumData.level;
		// Level 10 hides the level-up control, so fieldGem is not indexed there.
		if (stadiumData.level == 10)
		{
			levelUpObj.SetActiveRecursively(false);
		}
		else
		{
			labelLevelUp.text = "X" + GlobeData.fieldGem[stadiumData.level];
		}
		// Levels 1 to 5 keep field1 and levels 6 and above keep field2; these calls only
		// deactivate objects and never reactivate them.
		if (stadiumData.level > 5)
		{
			field1.SetActiveRecursively(false);
		}
		else
		{
			field2.SetActiveRecursively(false);
		}
		if (stadiumData.IsReady())
		{
			labelCollectNum.text = GlobeData.fieldGet[stadiumData.level].ToString();
			collectedObj.SetActiveRecursively(false);
		}
		else
		{
			buttonCollectObj.SetActiveRecursively(false);
		}
	}
}
