/*
 * Sets up one day cell of a daily reward list. It labels the day and uses today and lastDay to
 * show it as collected, current or upcoming. It then shows the reward icon and count from
 * GlobeData's bonus tables.
 */
using UnityEngine;

public class DailyRewardItem : MonoBehaviour {

	public RewardItem reward;
	public GameObject spriteGet;
	public UILabel labelDay;
	public GameObject bg;
	public UISprite spriteBg;

	public void Set(int day, int id, int today, int lastDay)
	{
		// day is zero-based, so 0 is shown as DAY1.
		labelDay.text = "DAY" + (day + 1);
		spriteBg.spriteName = "12_qiandao";
		print ("num==="+day+",,,,n1==="+today);
		print ("num==="+day+",,,,n2==="+lastDay);
		// When today is set, that day is shown without the check mark, earlier days with it, and later
		// days greyed. Otherwise every day up to lastDay is checked.
		if (today != -1) {
			if (day == today) {
				spriteGet.SetActiveRecursively (false);
				UpdateReward (id, day, true);
				bg.SetActiveRecursively(false);
				spriteBg.spriteName = "12_qiandao";
			}
			else if(day > today) {
				spriteGet.SetActiveRecursively (false);
				UpdateReward (id, day, false);
				bg.SetActiveRecursively(true);
			}
			else {
				bg.SetActiveRecursively(false);
				spriteGet.SetActiveRecursively(true);
				UpdateReward (id, day, true);
			}
		} else {
			// For example, lastDay 2 checks DAY1 to DAY3 and greys every later day.
			if(day > lastDay) {
				spriteGet.SetActiveRecursively(false);
				UpdateReward (id, day, false);
				bg.SetActiveRecursively(true);
			}
			else {
				spriteGet.SetActiveRecursively(true);
				UpdateReward (id, day, true);
				bg.SetActiveRecursively(false);
			}
		}
		}
	/// <summary>
	/// Reads the reward for table id and day. Type 0 uses icon R_ID-1, type 1 uses R_ID+2, type 2
	/// uses icon 8 and any other type uses 7. For example, type 1 with R_ID 2 gives icon 4.
	/// </summary>
	private void UpdateReward(int id, int dayNum, bool isCollect) {
		int iconIndex;
		int R_ID = GlobeData.dailyBonusID [id] [dayNum];
		int R_TYPE = GlobeData.dailyBonusType [id] [dayNum];
		int R_NUM = GlobeData.dailyBonusNum [id] [dayNum];
		switch (R_TYPE)
		{
		case 0:
				iconIndex = R_ID - 1;
				break;
		case 1:
				iconIndex = R_ID - 1 + 3;
				break;
		case 2:
				iconIndex = 8;
				break;
		default:
				iconIndex = 7;
				break;
		}
		for (int j = 0; j < 9; j++) {
				if(j != iconIndex) {
						reward.obj[j].SetActiveRecursively(false);
				}
		}
		reward.obj[iconIndex].SetActiveRecursively(true);
		reward.labelNum.text = "X" + R_NUM;
		}
}
