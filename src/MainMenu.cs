using UnityEngine;

/// <summary>
/// The home screen: the team level with its tasks done, and what can be collected now (finished
/// daily tasks, the stadium's gems). Its buttons call ShellManager.
/// </summary>
public class MainMenu : ShellMenu
{
	public UILabel labelLevel;
	public UILabel labelTask;
	public UILabel labelField;

	public override void OnEnter()
	{
		base.OnEnter();
		Refresh();
	}

	public override void Refresh()
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		MyLevelDataAndDailyTask data = team.levelDataAndDailyTask;
		labelLevel.text = "Lv." + data.levelNum + " TASKS " + data.GetTaskNum() + "/3";
		int toCollect = 0;
		for (int i = 0; i < data.flagDailyTask.Length; i++)
		{
			if (data.flagDailyTask[i] && !data.flagCollect[i])
			{
				toCollect++;
			}
		}
		labelTask.text = "DAILY TASKS TO COLLECT: " + toCollect;
		if (team.stadiumData == null)
		{
			labelField.text = "STADIUM: NOT BOUGHT";
		}
		else if (team.stadiumData.IsReady())
		{
			labelField.text = "STADIUM: " + GlobeData.fieldGet[team.stadiumData.level] + " GEMS TO COLLECT";
		}
		else
		{
			labelField.text = "STADIUM: COLLECTED TODAY";
		}
		ShellManager.instance.topMenu.Refresh();
	}
}
