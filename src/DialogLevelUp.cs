/*
 * Set fills the level panel from the team's level and daily-task data: the level text, three task
 * descriptions from LevelDataList, and yellow markers hidden from the task count upward. At
 * GlobeData.MaxLevel it does nothing.
 */
using UnityEngine;

public class DialogLevelUp : MonoBehaviour
{
	public UILabel level;

	public GameObject[] yellow;

	public UILabel[] labelTask;

	public void Set()
	{
		MyLevelDataAndDailyTask levelDataAndDailyTask = AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask;
		if (levelDataAndDailyTask.levelNum != GlobeData.MaxLevel)
		{
			base.gameObject.SetActiveRecursively(true);
			int taskNum = levelDataAndDailyTask.GetTaskNum();
			level.text = "Lv." + levelDataAndDailyTask.levelNum;
			// For example, taskNum 1 keeps yellow[0] and hides yellow[1] and yellow[2], while
			// taskNum 3 hides none.
			for (int i = taskNum; i < 3; i++)
			{
				yellow[i].SetActiveRecursively(false);
			}
			for (int j = 0; j < 3; j++)
			{
				labelTask[j].text = AppManager.instance.StorageManager.LevelDataList.GetInfo(levelDataAndDailyTask.levelNum, j + 1);
			}
		}
	}
}
