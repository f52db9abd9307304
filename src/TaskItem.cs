/*
 * Shows one daily task row. Set(id) maps the slot id to a task id, fills the name, info and
 * progress from the task table, then toggles the collect state objects. CollectAction grants the
 * slot's reward, marks it collected, redraws through Set, refreshes the main menu and saves.
 * UpdateReward shows one of nine reward icons with the reward amount.
 */
using UnityEngine;

public class TaskItem : MonoBehaviour {
	
	public UILabel labelName;
	public UILabel labelInfo;
	public UILabel labelNum;
	public GameObject  completed;
	public GameObject  collcet;
	public GameObject  collectd;
	public GameObject  uncollect;
	public RewardItem reward;
	
	private int id;
	
	public void CollectAction(){
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		MyLevelDataAndDailyTask data = AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask;
		// The reward is granted and flagCollect is set before Set(id) runs, so the redraw already
		// shows the collected state; Save then persists both.
		AppManager.instance.StorageManager.GetReward(data.rewardDailyTask[id]);
		data.flagCollect[id] = true;
		Set(id);
		ShellManager.instance.mainMenu.Refresh();
		AppManager.instance.StoreManager.Save();

	}
	
	public void Set(int id){
		this.id = id;

		MyLevelDataAndDailyTask data = AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask;
		DailyTaskDataList taskTable = AppManager.instance.StorageManager.DailyTaskDataList;
		// id is a slot index; dailyTaskID turns it into the task table's id.
		int dailyTaskId = data.dailyTaskID[id];
		labelName.text = taskTable.GetName(dailyTaskId);
		labelInfo.text = taskTable.GetInfo(dailyTaskId);
		labelNum.text = data.GetNumDailyTask(id) + "/" + taskTable.GetTotalNumofTask(dailyTaskId);

		// A finished task hides its progress label and shows collectd if already collected,
		// otherwise collcet. An unfinished task shows only uncollect.
		if(data.flagDailyTask[id]){
			labelNum.gameObject.SetActiveRecursively(false);
			if(data.flagCollect[id]){
				collcet.SetActiveRecursively(false);
				collectd.SetActiveRecursively(true);
				uncollect.SetActiveRecursively(false);
			}
			else{
				collectd.SetActiveRecursively(false);
				collcet.SetActiveRecursively(true);
				uncollect.SetActiveRecursively(false);
			}
		}
		else{
			completed.SetActiveRecursively(false);
			collcet.SetActiveRecursively(false);
			collectd.SetActiveRecursively(false);
			uncollect.SetActiveRecursively(true);
		}
		UpdateReward();
		
	}

	private void UpdateReward(){
		RewardData rewardData = AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask.rewardDailyTask[id];
		int slot;
		// For type 0, the slot is the reward id's last digit minus 1, so id 12 gives 1. Type 1
		// adds 3, so id 12 gives 4. Type 2 uses slot 8 and any other type uses slot 7. The slot
		// must be in 0..8 to index the nine icons.
		if(rewardData.type == 0)
			slot = rewardData.id % 10 -1;
		else if(rewardData.type == 1){
			slot = rewardData.id % 10 -1 +3;
		}
		else if(rewardData.type ==2){
			slot = 8;
		}
		else{
			slot = 7;
		}
		// Every other icon is hidden so only the chosen one stays visible.
		for(int i=0; i<9; i++){
			if(i!=slot){
				reward.obj[i].SetActiveRecursively(false);
			}
		}
		reward.obj[slot].SetActiveRecursively(true);
		reward.labelNum.text = "X"+rewardData.num;
	}
}
