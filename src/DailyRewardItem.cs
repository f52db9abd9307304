using UnityEngine;

public class DailyRewardItem : MonoBehaviour {

	public RewardItem reward;
	public GameObject spriteGet;
	public UILabel labelDay;
	public GameObject bg;
	public UISprite spriteBg;

	public void Set(int num, int id, int n1, int n2)
	{
		// num is a zero-based day, so 0 is shown as DAY1.
		labelDay.text = "DAY" + (num + 1);
		spriteBg.spriteName = "12_qiandao";
		print ("num==="+num+",,,,n1==="+n1);
		print ("num==="+num+",,,,n2==="+n2);
		// When n1 is set, day n1 is shown without the check mark, earlier days with it, and later
		// days greyed. Otherwise every day up to n2 is checked.
		if (n1 != -1) {
			if (num == n1) {
				spriteGet.SetActiveRecursively (false);
				UpdateReward (id, num, true);
				bg.SetActiveRecursively(false);
				spriteBg.spriteName = "12_qiandao";
			}
			else if(num > n1) {
				spriteGet.SetActiveRecursively (false);
				UpdateReward (id, num, false);
				bg.SetActiveRecursively(true);
			}
			else {
				bg.SetActiveRecursively(false);
				spriteGet.SetActiveRecursively(true);
				UpdateReward (id, num, true);
			}
		} else {
			if(num > n2) {
				spriteGet.SetActiveRecursively(false);
				UpdateReward (id, num, false);
				bg.SetActiveRecursively(true);
			}
			else {
				spriteGet.SetActiveRecursively(true);
				UpdateReward (id, num, true);
				bg.SetActiveRecursively(false);
			}
		}
		}
	private void UpdateReward(int id, int dayNum, bool isCollect) {
		int ii;
		int R_ID = GlobeData.dailyBonusID [id] [dayNum];
		int R_TYPE = GlobeData.dailyBonusType [id] [dayNum];
		int R_NUM = GlobeData.dailyBonusNum [id] [dayNum];
		switch (R_TYPE)
		{
		case 0:
				// Uses R_ID directly, unlike the cup reward, which takes id % 10.
				ii = R_ID - 1;
				break;
		case 1:
				ii = R_ID - 1 + 3;
				break;
		case 2:
				ii = 8;
				break;
		default:
				ii = 7;
				break;
		}
		for (int j = 0; j < 9; j++) {
				if(j != ii) {
						reward.obj[j].SetActiveRecursively(false);
				}
		}
		reward.obj[ii].SetActiveRecursively(true);
		reward.labelNum.text = "X" + R_NUM;
		}
}
