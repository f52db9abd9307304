using UnityEngine;

/// <summary>
/// Spends a pick of draft type id, draws a player, puts him on the team and, when the spin is
/// over, shows him.
/// </summary>
public class DialogDraftSpin : UIDialog
{
	private PlayerData playerData;
	private ERosterPositionType position;
	private float ftime;

	/// <summary>
	/// The pick is spent and the player joins at once, so closing during the spin loses nothing.
	/// </summary>
	public void Set(int id)
	{
		MonoInstance<TutorialsManager>.instance.SetHandFalse();
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		team.draftNum[id]--;
		playerData = AppManager.instance.StorageManager.GetPlayerByID(AppManager.instance.StorageManager.GetDraftPlayer(id));
		team.levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.Draft, 1, -1, -1);
		AppManager.instance.StoreManager.settingData.FirstDraftPick = true;
		position = FreePlayerItem.Join(playerData.ID);
		ShellManager.instance.storeDraftMenu.Refresh();
		ShellManager.instance.UpdateMenusAfterPlayerBought();
	}

	void Update()
	{
		ftime += Time.deltaTime;
		if (ftime > 1f)
		{
			Close();
			ShellManager.instance.ShowDialogGetPlayer(playerData, position);
		}
	}
}
