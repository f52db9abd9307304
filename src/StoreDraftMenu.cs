/*
 * Lists draft items 0 to 3 and, once the team's inactive player stars reach a threshold, a trade
 * item after them. OnEnter rebuilds the list and shows the draft button, but shows the free button
 * only above low quality. OnExit hides both buttons and clears the bring-in callback.
 */
using UnityEngine;

public class StoreDraftMenu : ShellMenu {

	public GameObject buttonDraft;
	public GameObject buttonFree;
	
	private int id;
	public GameObject draftPrefab;
	public GameObject tradePrefab;
	private DraftItem[] DraftArry = new DraftItem[4];

	public UIVTable table;

	public override void Init(){
		base.Init();
	}
	
	public override void OnEnter(){
		base.OnEnter();
		Refresh();
		buttonDraft.SetActiveRecursively(true);
		if(QualityManager.CurrentQuality != QualityManager.EQuality.LOW){
			buttonFree.SetActiveRecursively(true);
		}

		// The tutorial step is hooked only while firstDraftMain is unset and draftNum[1] equals 1.
		// OnExit sets OnBringInComplete to null, which removes this handler along with any others.
		if(!AppManager.instance.StoreManager.myTeamData.tutorialsData.firstDraftMain && AppManager.instance.StoreManager.myTeamData.draftNum[1] == 1){
			mainController.OnBringInComplete += MonoInstance<TutorialsManager>.instance.SetFirstDraft;
		}
	}
	
	public override void OnExit(){
		base.OnExit();
		buttonDraft.SetActiveRecursively(false);
		buttonFree.SetActiveRecursively(false);
		mainController.OnBringInComplete = null;
	}
	
	public override void Refresh(){
		base.Refresh();
		
		table.Clear();
		table.SetScrollY(0);
		AddNewDraftItem(0);
		AddNewDraftItem(1);
		AddNewDraftItem(2);
		AddNewDraftItem(3);

		// The threshold is entry 3 of InactivePlayerStarNum, the same test TeamBattersMenu uses
		// before offering a trade.
		if(AppManager.instance.StoreManager.myTeamData.GetInactivePlayerStar() >= GlobeData.InactivePlayerStarNum[3]){
			AddNewTradeItem();
		}

	}

	public void AddNewDraftItem(int id){
		GameObject item = (GameObject)Instantiate(draftPrefab);
		if(item != null){
			table.AddItem(item, id);
			item.GetComponent<DraftItem>().Set(id);
			// DraftArry has four slots indexed by id directly, so only ids 0 to 3 fit.
			DraftArry[id] = item.GetComponent<DraftItem>();
			SetForwardEventsTarget(item, table.gameObject);
		}
	}

	public void AddNewTradeItem(){
		GameObject item = (GameObject)Instantiate(tradePrefab);
		if(item != null){
			table.AddItem(item, id);
			item.GetComponent<TradeItem>().Set();
			SetForwardEventsTarget(item, table.gameObject);
		}
	}
}
