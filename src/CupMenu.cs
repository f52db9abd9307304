/*
 * Shows the cup bracket screen. On entry it creates and saves cup data for the current difficulty
 * if none is stored. It then recolours four bracket rows by the reached round and shows the reward
 * icon and difficulty markers. Rows before roundNum are drawn as passed, the row at roundNum as
 * current, and later rows hidden or white.
 */
using UnityEngine;

public class CupMenu : ShellMenu {
	/// <summary>
	/// Rows 1 to 4 map to bracket indices 0 to 3. Each lineN array is read at elements 0, 1 and 4,
	/// and each nameN array at 0, 1 and 2.
	/// </summary>
	public UISprite[] line1;
	public UISprite[] line2;
	public UISprite[] line3;
	public UISprite[] line4;

	public UILabel[] name1;
	public UILabel[] name2;
	public UILabel[] name3;
	public UILabel[] name4;

	public GameObject[] labelWin;
	public GameObject[] bgGray;
	public GameObject[] bgYellow;

	public GameObject[] difficultY;
	public UILabel difficultNum;

	public RewardItem reward;

	public UILabel[] labelRound;
	public UISprite[] spriteArrow;

	public override void OnEnter() {
		base.OnEnter ();
		MonoInstance<TutorialsManager>.instance.SetFirstCup();

		// Cup data is built on first entry from cupDiffNum and saved at once.
		if (AppManager.instance.StoreManager.myTeamData.cupData == null) {
			AppManager.instance.StoreManager.myTeamData.cupData = AppManager.instance.StorageManager.GetMyCupData(AppManager.instance.StoreManager.myTeamData.cupDiffNum);
			AppManager.instance.StoreManager.Save();
		}

		UpdateItem ();
	}

	void UpdateDiffcult() {
		int difficulty = AppManager.instance.StoreManager.myTeamData.cupDiffNum;
		// There are eight difficulty markers, and the first "difficulty" of them are shown. For
		// example, difficulty 3 shows indices 0 to 2 and hides 3 to 7.
		for (int k = 0; k < 8; k++) {
			if(k <= difficulty - 1)
			{
				difficultY[k].SetActiveRecursively(true);
			}
			else
			{
				difficultY[k].SetActiveRecursively(false);
			}
		}

		difficultNum.text = "DIFFICULTY:" + difficulty;
	}

	void UpdateItem() {
		MyCupData data = AppManager.instance.StoreManager.myTeamData.cupData;
		// round must be 0 to 3 because row round and rosterData[round] are read directly. For
		// example, round 2 marks rows 0 and 1 as passed, row 2 as current and hides row 3.
		int round = data.roundNum;

		UISprite[][] lineS = new UISprite[4][];
		UILabel[][] nameS = new UILabel[4][];
		lineS [0] = line1;
		lineS [1] = line2;
		lineS [2] = line3;
		lineS [3] = line4;
		nameS [0] = name1;
		nameS [1] = name2;
		nameS [2] = name3;
		nameS [3] = name4;
		for (int i = 0; i < round; i++) {
			lineS[i][0].color = new Color(232f/255f, 147f/255f, 26f/255f);
			lineS[i][1].color = new Color(232f/255f, 147f/255f, 26f/255f);
			lineS[i][4].color = new Color(232f/255f, 147f/255f, 26f/255f);

		}
		for (int i = round; i < 4; i++) {
			lineS[i][0].color = Color.white;
			lineS[i][1].color = Color.white;
			lineS[i][4].color = Color.white;
		}

		for (int i = 0; i < round; i++) {
			nameS[i][0].color = new Color(232f/255f, 147f/255f, 26f/255f);
			nameS[i][2].color = new Color(232f/255f, 147f/255f, 26f/255f);
			nameS[i][0].text = GlobeData.UserName;
			nameS[i][1].text = data.rosterData[i].Name;
			nameS[i][2].text = GlobeData.UserName;
		}
		nameS [round][0].color = new Color (232f/255f, 147f/255f, 26f/255f);
		nameS [round][0].text = GlobeData.UserName;
		nameS [round][1].text = data.rosterData [round].Name;
		// On the current row the third name label is hidden.
		nameS[round][2].gameObject.SetActiveRecursively(false);
		for (int i = round + 1; i < 4; i++) {
			nameS[i][0].gameObject.SetActiveRecursively(false);
			nameS[i][1].gameObject.SetActiveRecursively(false);
			nameS[i][2].gameObject.SetActiveRecursively(false);
		}
		for(int i = 0; i < round; i++) {
			bgYellow[i].gameObject.SetActive(false);
		}
		bgGray [round].gameObject.SetActiveRecursively (false);
		labelWin [round].gameObject.SetActiveRecursively (false);
		for (int i = round + 1; i < 4; i++) {
			labelWin[i].gameObject.SetActiveRecursively (false);
			bgYellow[i].gameObject.SetActive(false);
		}

		for (int i = 0; i < round; i++){
			spriteArrow[i].color = new Color(89f/255f, 89f/255f, 89f/255f);
			labelRound[i].color = new Color(89f/255f, 89f/255f, 89f/255f);
		}
		spriteArrow [round].color = new Color (232f/255f, 147f/255f, 26f/255f);
		labelRound [round].color = new Color (232f/255f, 147f/255f, 26f/255f);
		for (int i = round + 1; i < 4; i++) {
			spriteArrow[i].color = Color.white;
			labelRound[i].color = Color.white;
		}
		UpdateReward ();
		UpdateDiffcult ();

	}

	void UpdateReward() {
		int slot;
		RewardData r = AppManager.instance.StoreManager.myTeamData.cupReward;
		if (r.type == 0) {
			// The slot comes from the type and the last digit of id. Type 0 with id 12 gives slot
			// 1, type 1 with id 12 gives slot 4, type 2 gives 8 and any other type gives 7.
			slot = r.id % 10 - 1;
		} else if(r.type == 1) {
			slot = r.id % 10 - 1 + 3;
		} else if(r.type == 2) {
			slot = 8;
		} else {
			slot = 7;
		}
		// reward.obj holds nine icons, and only the chosen slot stays active.
		for (int j = 0; j < 9; j++) {
			if(j != slot) {
				reward.obj[j].SetActiveRecursively(false);

			}
		}
		reward.obj[slot].SetActiveRecursively(true);
		reward.labelNum.text = "X" + r.num;

	}

}
