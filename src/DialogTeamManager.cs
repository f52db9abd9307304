using UnityEngine;

/// <summary>
/// The team level and its three level-up tasks, each marked when done.
/// </summary>
public class DialogTeamManager : UIDialog
{
	public UILabel labelLevel;
	public UILabel[] labelTask;
	public GameObject[] done;

	public void Setup()
	{
		MyLevelDataAndDailyTask data = AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask;
		labelLevel.text = "Lv." + data.levelNum;
		for (int i = 0; i < 3; i++)
		{
			labelTask[i].text = AppManager.instance.StorageManager.LevelDataList.GetInfo(data.levelNum, i + 1);
			done[i].SetActiveRecursively(data.flagLevelTask[i]);
		}
	}
}
