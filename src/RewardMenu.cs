/*
 * Shows the rewards for a finished match stored as the team's match result, or a level-up reward
 * when no result is stored, and grants them when the player continues. OnEnter picks the rewards
 * from the result type and fills up to three RewardItem slots. ContinueAction then grants that
 * same rewardData, logs analytics, clears the result, saves, and picks the next shell screen, so
 * OnEnter must have run with a result first. UpdateLevelUp fills the private data field, and the
 * parameterless UpdateReward draws it into the centre slot.
 */
using UnityEngine;

public class RewardMenu : ShellMenu
{
	public UILabel labelName;
	/// <summary>
	/// Three display slots, where index 1 is the centre slot used when only one reward is shown;
	/// each item needs at least nine icons in obj and a labelNum.
	/// </summary>
	public RewardItem[] rewardArry;
	public GameObject bg;
	
	/// <summary>
	/// Set only by OnEnter when a match result exists and read by ContinueAction; a level-up visit
	/// leaves it unchanged.
	/// </summary>
	RewardData [] rewardData;
	public UILabel labelReward;
	public GameObject bat;
	public void ContinueAction ()
	{
		// Nothing happens unless ShellManager.ProposeClick accepts the click.
		if (ShellManager.instance.ProposeClick (null)) {
			MatchResultData mrd = AppManager.instance.StoreManager.myTeamData.matchResult;
			if (mrd != null) {
				for (int i = 0; i < rewardData.Length; i++) {
					AppManager.instance.StorageManager.GetReward (rewardData [i]);
				}
				if (mrd.type == 1) {
					if (AppManager.instance.StoreManager.myTeamData.seasonData != null) {
						Platform.FlurryLogEvent (Flurry.Season, FlurryType.SeasonFinish, AppManager.instance.StoreManager.myTeamData.seasonDiffNum);
						// The rank is logged inverted, so rank 1 logs 3 and rank 3 logs 1.
						Platform.FlurryLogEvent (Flurry.Season, FlurryType.SeasonResult, 4 - mrd.rank);
						AppManager.instance.StoreManager.myTeamData.seasonData = null;
					}
				} else if (mrd.type == 2) {
					if (AppManager.instance.StoreManager.myTeamData.cupData != null) {
						// Rank 5 is passed as the cup win flag, and 5 minus rank is logged, so
						// rank 5 logs 0.
						AppManager.instance.StoreManager.myTeamData.SetCupReslut (mrd.rank == 5);
						Platform.FlurryLogEvent (Flurry.Cup, FlurryType.CupResult, 5 - mrd.rank);
						AppManager.instance.StoreManager.myTeamData.cupData = null;
						AppManager.instance.StoreManager.myTeamData.cupReward = null;
					}
				} else {
					// Any type other than 1 or 2 logs a result of 4 only when the season is not
					// final, then always logs the rank.
					if (!mrd.isFinal) {
						Platform.FlurryLogEvent (Flurry.Season, FlurryType.SeasonResult, 4);
					}
					Platform.FlurryLogEvent (Flurry.Season, FlurryType.SeasonRank, mrd.rank);
				}
				// The result is cleared in the same save that persists the rewards granted above.
				AppManager.instance.StoreManager.myTeamData.matchResult = null;
				AppManager.instance.StoreManager.Save ();
				// Level-up has priority; a final regular season (type 0) goes to the season
				// screen, and every other case goes to SetKick.
				if (AppManager.instance.ShouldLevelUp ()) {
					ShellManager.instance.SetLevelUp ();
				} else if (mrd.type == 0 && mrd.isFinal) {
					ShellManager.instance.SetSeason ();
				} else {
					ShellManager.instance.SetKick ();	
				}
			} else {
				// With no stored result, continuing goes straight to level-up.
				ShellManager.instance.SetLevelUp ();
			}
		}
	}
	public override void OnEnter ()
	{
		base.OnEnter ();
		bg.SetActiveRecursively (true);
		MatchResultData mrd = AppManager.instance.StoreManager.myTeamData.matchResult;
		if (mrd != null) {
			// The bat and the text label are only for level-up rewards, so they are hidden for
			// match rewards.
			bat.SetActiveRecursively (false);
			labelReward.gameObject.SetActiveRecursively (false);
			if (mrd.type == 0) {
				labelName.text = "Regular Reward";
				rewardData = new RewardData[] {AppManager.instance.GetRegularSeasonMoney (mrd.winNum, mrd.isShort), AppManager.instance.GetRegularSeasonAuto (mrd.winNum, mrd.isShort)};
			} else if (mrd.type == 1) {
				labelName.text = "Playoffs Reward";
				if (mrd.isShort) {
					rewardData = new RewardData[] {AppManager.instance.GetPlayoffsGem (mrd.rank, mrd.isShort), AppManager.instance.GetPlayoffsReward ()};
				} else {
					// Long playoffs call GetPlayoffsReward a second time, giving three rewards
					// instead of two.
					rewardData = new RewardData[] {AppManager.instance.GetPlayoffsGem (mrd.rank, mrd.isShort), AppManager.instance.GetPlayoffsReward (), AppManager.instance.GetPlayoffsReward ()};
				}
			} else {
				labelName.text = "Cup Reward";
				rewardData = new RewardData[] {AppManager.instance.StoreManager.myTeamData.cupReward};
			}
			// One reward goes in the centre slot 1 and hides slots 0 and 2; two rewards fill slots
			// 0 and 1 and hide slot 2; three fill all slots.
			if (rewardData.Length == 1) {
				UpdateReward (rewardData [0], 1);
				rewardArry [0].labelNum.gameObject.SetActiveRecursively (false);
				rewardArry [2].labelNum.gameObject.SetActiveRecursively (false);
				rewardArry [0].SetFalse ();
				rewardArry [2].SetFalse ();
			} else if (rewardData.Length == 2) {
				UpdateReward (rewardData [0], 0);
				UpdateReward (rewardData [1], 1);
				rewardArry [2].labelNum.gameObject.SetActiveRecursively (false);
				rewardArry [2].SetFalse ();
			} else {
				UpdateReward (rewardData [0], 0);
				UpdateReward (rewardData [1], 1);				
				UpdateReward (rewardData [2], 2);	
			}
		} else {
			UpdateLevelUp();
		}
	}

	public override void OnExit ()
	{
		base.OnExit ();
		bg.SetActiveRecursively (false);
	}

	/// <summary>
	/// Hides the bat and all three slots, so only the unlock text stays visible.
	/// </summary>
	void SetRewardFalse()
	{
		bat.SetActiveRecursively (false);
		for (int i = 0; i < 3; i++) {
			rewardArry [i].SetFalse ();
			rewardArry [i].labelNum.gameObject.SetActiveRecursively (false);
		}
	}

	public void UpdateLevelUp()
	{
		labelName.text = "Level Up Reward";
		MyLevelDataAndDailyTask levelData = AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask;
		LevelDataList list = AppManager.instance.StorageManager.LevelDataList;
		int type=list.GetType(levelData.levelNum);
		int id=list.GetId(levelData.levelNum);
		int num=list.GetNum(levelData.levelNum);
		// A fresh RewardData each call, so no fields carry over from an earlier display.
		data = new RewardData ();
		labelReward.gameObject.SetActiveRecursively (true);
		// Types 1 and 2 only show unlock text and return before UpdateReward. Types 3 and 4 become
		// reward types 3 and 2. Any type outside 0 to 4 returns without changing the display.
		if (type == 1) {
			switch(id)
			{
			case 0:
				labelReward.text="Unlock Season";
				SetRewardFalse();
				break;
			case 1:
				labelReward.text="Unlock DailyTask";
				SetRewardFalse();
				break;
			case 2:
				labelReward.text="Unlock Cup";
				SetRewardFalse();
				break;
			case 3:
				labelReward.text="Unlock Batter Challenge";
				SetRewardFalse();
				break;
			default:
				labelReward.text="Unlock Field";
				SetRewardFalse();
				break;
			}
			return;
		}
		else if(type==2)
		{
			labelReward.text="Unlock Coach Lv."+id;
			SetRewardFalse();
			return;

		}
		else if(type==3)
		{
			data.type=3;
			data.num=num;
			labelReward.gameObject.SetActiveRecursively(false);
		}
		else if(type==4)
		{
			data.type=2;
			data.num=num;
			labelReward.gameObject.SetActiveRecursively(false);
		}
		else if(type==0)
		{
			// For example, id 40040012 gives kind = 4004 and batId = 12, its last two digits.
			int kind=id/10000;
			int batId=id%100;
			switch(kind)
			{
			case 4004:
				// Type -1 marks a bat, which is drawn with the bat texture instead of a slot icon;
				// its count is fixed at 1.
				data.type=-1;
				data.id=batId;
				data.num=1;
				break;
			case 4001:
				data.type=0;
				data.id=id;
				data.num=num;
				break;
			case 4002:
				data.type=1;
				data.id=id;
				data.num=num;
				break;
			}
			labelReward.gameObject.SetActiveRecursively(false);
		}
		else {
			return;
		}
		UpdateReward ();
	}
	RewardData data;
	/// <summary>
	/// Draws the level-up reward in data into the centre slot and hides the side slots.
	/// </summary>
	void UpdateReward()
	{
		RewardData reward=data;
		rewardArry [1].labelNum.gameObject.SetActiveRecursively (true);
		if (data.type == -1) {
			rewardArry [1].labelNum.text = "X" + reward.num;
			int artId=AppManager.instance.StorageManager.BatDataList.GetArtId(data.id);
			// For example, art id 3 loads the texture at Resources path "Bat/bat3".
			bat.GetComponent<UITexture>().mainTexture=Resources.Load("Bat/bat"+artId) as Texture;
			bat.SetActiveRecursively (true);
			for (int i = 0; i < 3; i++) {
				rewardArry [i].SetFalse ();
			}
			rewardArry [0].labelNum.gameObject.SetActiveRecursively (false);
			rewardArry [2].labelNum.gameObject.SetActiveRecursively (false);
		} else {
			int index;
			if (reward.type == 0) {
				// Type 0 with an id ending in 1 gives icon 0, and type 1 with an id ending in 1
				// gives icon 3. Type 2 always uses icon 8, and every other type uses icon 7.
				index = reward.id % 10 - 1;
			} else if (reward.type == 1) {
				index = reward.id % 10 - 1 + 3;
			} else if (reward.type == 2) {
				index = 8;
			} else {
				index = 7;
			}
			// Every other icon of the nine is hidden before the chosen one is shown, so exactly
			// one icon stays visible.
			for (int i = 0; i < 9; i++) {
				if (i != index) {
					rewardArry [1].obj [i].SetActiveRecursively (false);
				}
			}
			rewardArry [1].obj [index].SetActiveRecursively (true);
			rewardArry [1].labelNum.text = "X" + reward.num;
			bat.SetActiveRecursively (false);
			rewardArry [0].labelNum.gameObject.SetActiveRecursively (false);
			rewardArry [2].labelNum.gameObject.SetActiveRecursively (false);
			rewardArry [0].SetFalse ();
			rewardArry [2].SetFalse ();
		}
	}
	/// <summary>
	/// Uses the same icon mapping for the slot given by id and also turns that slot's count label
	/// on.
	/// </summary>
	void UpdateReward(RewardData reward,int id)
	{
		int index;
		if (reward.type == 0) {
			index = reward.id % 10 - 1;
		} else if (reward.type == 1) {
			index = reward.id % 10 - 1 + 3;
		} else if (reward.type == 2) {
			index = 8;
		} else {
			index = 7;
		}
		for (int i = 0; i < 9; i++) {
			if (i != index) {
				rewardArry [id].obj [i].SetActiveRecursively (false);
			}
		}
		rewardArry [id].obj [index].SetActiveRecursively (true);
		rewardArry [id].labelNum.gameObject.SetActiveRecursively (true);
		rewardArry [id].labelNum.text = "X" + reward.num;
	}
}
