using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The team level (1 to GlobeData.MaxLevel) with its three level-up tasks, and the daily tasks.
/// Each task keeps a progress number and a done flag; a daily task's reward is collected once.
/// </summary>
public class MyLevelDataAndDailyTask
{
	public int levelNum = 1;
	public bool[] flagLevelTask = new bool[3];
	public int[] numLevelTask = new int[3];

	/// <summary>
	/// Per daily slot: the DailyTaskData row, progress, done and collected flags, and reward.
	/// </summary>
	public int[] dailyTaskID = { 0, 1, 2 };
	public int[] numDailyTask = new int[3];
	public bool[] flagDailyTask = new bool[3];
	public bool[] flagCollect = new bool[3];
	public RewardData[] rewardDailyTask = { new RewardData { type = 3, num = 100 }, new RewardData { type = 3, num = 100 }, new RewardData { type = 2, num = 2 } };

	/// <summary>
	/// The day the daily tasks were drawn, as the ticks of its start.
	/// </summary>
	public long dailyTaskDay;

	/// <summary>
	/// Behaviour counts of the current game by behaviour code, for BehaviorGame tasks.
	/// </summary>
	[XmlIgnore]
	public Dictionary<int, int> behaviorInGame = new Dictionary<int, int>();

	public int GetNumDailyTask(int slot)
	{
		return numDailyTask[slot];
	}

	/// <summary>
	/// On a later day than they were drawn, draws other rows of the daily task table for the slots,
	/// each with its progress and flags cleared and a reward from its row's reward pack. True when
	/// it drew.
	/// </summary>
	public bool UpdateDailyTask()
	{
		if (DateTime.Today.Ticks <= dailyTaskDay)
		{
			return false;
		}
		dailyTaskDay = DateTime.Today.Ticks;
		StorageManager storage = AppManager.instance.StorageManager;
		List<int> rows = new List<int>();
		for (int i = 0; i < storage.DailyTaskDataList.DailyTaskData.Length; i++)
		{
			rows.Add(i);
		}
		for (int i = 0; i < dailyTaskID.Length; i++)
		{
			dailyTaskID[i] = rows[UnityEngine.Random.Range(0, rows.Count)];
			rows.Remove(dailyTaskID[i]);
			numDailyTask[i] = 0;
			flagDailyTask[i] = false;
			flagCollect[i] = false;
			rewardDailyTask[i] = storage.RewardsPackDataList.GetReward(int.Parse(storage.DailyTaskDataList.DailyTaskData[dailyTaskID[i]].RewardPackId));
		}
		return true;
	}

	/// <summary>
	/// Level tasks done, 0 to 3.
	/// </summary>
	public int GetTaskNum()
	{
		int count = 0;
		foreach (bool done in flagLevelTask)
		{
			if (done)
			{
				count++;
			}
		}
		return count;
	}

	public bool ShouldLevlUp()
	{
		return levelNum < GlobeData.MaxLevel && GetTaskNum() == 3;
	}

	/// <summary>
	/// Counts one event of kind task towards every unfinished level and daily task of that kind.
	/// num is a count or a score or rank, type a behaviour or match code; see Progress.
	/// </summary>
	public void UpdateLevelUpAndDailyTask(ETask task, int num, int type, int other)
	{
		StorageManager storage = AppManager.instance.StorageManager;
		TaskStats[] levelTasks = storage.LevelDataList.GetLevelUp(levelNum);
		for (int i = 0; levelTasks != null && i < 3; i++)
		{
			if (!flagLevelTask[i] && levelTasks[i].task == task)
			{
				numLevelTask[i] = Progress(levelTasks[i], numLevelTask[i], num, type);
				flagLevelTask[i] = numLevelTask[i] >= storage.LevelDataList.GetTotalNumofLevelUp(levelNum, i);
			}
		}
		for (int i = 0; i < dailyTaskID.Length; i++)
		{
			TaskStats dailyTask = storage.DailyTaskDataList.GetDailyTask(dailyTaskID[i]);
			if (!flagDailyTask[i] && dailyTask.task == task)
			{
				numDailyTask[i] = Progress(dailyTask, numDailyTask[i], num, type);
				flagDailyTask[i] = numDailyTask[i] >= storage.DailyTaskDataList.GetTotalNumofTask(dailyTaskID[i]);
			}
		}
	}

	/// <summary>
	/// Counts num behaviours of kind type (e.g. 16, a complete game) for Behavior and BehaviorGame
	/// tasks.
	/// </summary>
	public void UpdateBehavior(int num, int type)
	{
		int count;
		behaviorInGame.TryGetValue(type, out count);
		behaviorInGame[type] = count + num;
		UpdateLevelUpAndDailyTask(ETask.Behavior, num, type, -1);
		UpdateLevelUpAndDailyTask(ETask.BehaviorGame, num, type, -1);
	}

	/// <summary>
	/// Clears the per-game behaviour counts at the end of a game.
	/// </summary>
	public void InitBehaviorGame()
	{
		behaviorInGame.Clear();
	}

	/// <summary>
	/// Counting tasks add num (Behavior and WinGame only for their code in num1, -1 meaning any).
	/// The others are done at once (progress 1) when num reaches statsNum, or, for SeasonRank and
	/// PitchesStrikeOut, when num is at most statsNum.
	/// </summary>
	private int Progress(TaskStats ts, int current, int num, int type)
	{
		switch (ts.task)
		{
			case ETask.Behavior:
			case ETask.WinGame:
				return ts.num1 == -1 || ts.num1 == type ? current + num : current;
			case ETask.Scores:
			case ETask.Draft:
			case ETask.BehaviorIn2Strike:
			case ETask.BehaviorInFallOut:
			case ETask.StrikeOutInBasesLoaded:
			case ETask.ScoresByBehavior:
				return current + num;
			case ETask.BehaviorGame:
				int count;
				behaviorInGame.TryGetValue(ts.num1, out count);
				return count >= ts.statsNum ? 1 : current;
			case ETask.Shutout:
			case ETask.RegluarSeason:
			case ETask.SeasonFianl:
				return 1;
			case ETask.SeasonRank:
			case ETask.PitchesStrikeOut:
				return num <= ts.statsNum ? 1 : current;
			default:
				return num >= ts.statsNum ? 1 : current;
		}
	}
}
