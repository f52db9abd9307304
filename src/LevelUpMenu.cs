using UnityEngine;

/// <summary>
/// Entered when the level's three tasks are done: raises the level, opens what it unlocks, grants
/// its reward and starts the next level's tasks. Its button (ShellManager.SetReward) shows the
/// reward; coming back here with nothing to level up goes on to the kick screen after a game,
/// else to the main screen.
/// </summary>
public class LevelUpMenu : ShellMenu
{
	public UILabel labelLevel;

	public override void OnEnter()
	{
		base.OnEnter();
		if (!AppManager.instance.ShouldLevelUp())
		{
			if (AppManager.instance.isGame)
			{
				ShellManager.instance.SetKick();
			}
			else
			{
				ShellManager.instance.SetMain();
			}
			return;
		}
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		MyLevelDataAndDailyTask data = team.levelDataAndDailyTask;
		LevelDataList list = AppManager.instance.StorageManager.LevelDataList;
		data.levelNum++;
		data.flagLevelTask = new bool[3];
		data.numLevelTask = new int[3];
		int type = list.GetType(data.levelNum);
		int id = list.GetId(data.levelNum);
		int num = list.GetNum(data.levelNum);
		// The codes as RewardMenu.UpdateLevelUp reads them: 1 unlocks a mode, 2 a coach level, 3
		// coins, 4 gems, 0 an item whose id starts 4001 (boost), 4002 (draft pick) or 4004 (bat).
		if (type == 1)
		{
			team.unlockSeason |= id == 0;
			team.unlockDailyTask |= id == 1;
			team.unlockCup |= id == 2;
			team.unlockBatterChallenge |= id == 3;
			team.unlockField |= id > 3;
		}
		else if (type == 2)
		{
			team.coachLevel = id;
		}
		else
		{
			RewardData reward = new RewardData();
			reward.id = id;
			reward.num = num;
			if (type == 3)
			{
				reward.type = 3;
			}
			else if (type == 4)
			{
				reward.type = 2;
			}
			else if (id / 10000 == 4004)
			{
				reward.type = -1;
				reward.id = id % 100;
				reward.num = 1;
			}
			else
			{
				reward.type = id / 10000 - 4001;
			}
			AppManager.instance.StorageManager.GetReward(reward);
		}
		Platform.FlurryLogEvent(Flurry.Level, FlurryType.Level, data.levelNum);
		AppManager.instance.StoreManager.Save();
		ShellManager.instance.topMenu.Refresh();
		labelLevel.text = "LEVEL UP! Lv." + data.levelNum;
	}
}
