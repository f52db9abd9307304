using UnityEngine;

/// <summary>
/// One TaskItem row per daily task slot, each height units below the one before.
/// </summary>
public class DialogDailyTask : UIDialog
{
	public GameObject taskItem;
	public Transform parent;
	public int height;

	public void Setup()
	{
		int taskCount = AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask.dailyTaskID.Length;
		for (int i = 0; i < taskCount; i++)
		{
			GameObject item = (GameObject)Instantiate(taskItem);
			item.transform.parent = parent;
			item.transform.localPosition = new Vector3(0f, -height * i, 0f);
			item.transform.localScale = Vector3.one;
			item.GetComponent<TaskItem>().Set(i);
		}
	}
}
