using UnityEngine;

/// <summary>
/// The seven days of the daily bonus (GlobeData.dailyBonus* row myTeamData.dailyBonusId). Today's
/// reward can be claimed once a day; claiming writes the day and time that Platform reads.
/// </summary>
public class DialogDailyBonus : UIDialog
{
	public DailyRewardItem[] days;
	public UILabel labelInfo;

	/// <summary>
	/// The day to claim, 0 to 6, or -1 when today's is claimed.
	/// </summary>
	private int today;

	private int lastDay;

	public void Setup()
	{
		Platform platform = (Platform)FindObjectOfType(typeof(Platform));
		today = platform.DailyBonusDaysCurrent();
		lastDay = platform.LastRewardDay();
		labelInfo.text = today == -1 ? "COME BACK TOMORROW!" : "CLAIM DAY" + (today + 1);
	}

	/// <summary>
	/// Lays out the days once the panel is in, since bringing it in shows every child.
	/// </summary>
	void Start()
	{
		for (int i = 0; i < days.Length; i++)
		{
			days[i].Set(i, AppManager.instance.StoreManager.myTeamData.dailyBonusId, today, lastDay);
		}
	}

	/// <summary>
	/// Claimed already today, it shows the not-available note.
	/// </summary>
	public void ClaimAction()
	{
		if (today == -1)
		{
			ShellManager.instance.ShowNotDialogLog();
			return;
		}
		int id = AppManager.instance.StoreManager.myTeamData.dailyBonusId;
		RewardData reward = new RewardData();
		reward.type = GlobeData.dailyBonusType[id][today];
		reward.id = GlobeData.dailyBonusID[id][today];
		reward.num = GlobeData.dailyBonusNum[id][today];
		AppManager.instance.StorageManager.GetReward(reward);
		PlayerPrefs.SetInt("CanreceiveDays", today);
		PlayerPrefs.SetString("LastReceiveTime", Platform.GetToday().ToString());
		AppManager.instance.StoreManager.Save();
		ShellManager.instance.topMenu.Refresh();
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.PurchaseSuccess);
		Close();
	}
}
