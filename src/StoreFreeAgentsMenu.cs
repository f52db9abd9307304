/*
 * Shows the free agent players. Init builds the list once through Refresh, which clears the table,
 * resets the scroll and adds one FreePlayerItem per id from GetFreeAgentIds, in the order
 * returned. OnEnter only resets the scroll and shows the buttons, so the list is not rebuilt on
 * entry. OnExit hides the buttons.
 */
using UnityEngine;

public class StoreFreeAgentsMenu : ShellMenu {
	
	public GameObject buttonDraft;
	public GameObject buttonFree;

	public GameObject playerPrefab;
	public GameObject titilePrefab;
	public UIVTable table;
	
	public override void Init(){
		base.Init();
		Refresh();

	}
	
	public override void OnEnter(){
		base.OnEnter();
		table.SetScrollY(0);
		buttonDraft.SetActiveRecursively(true);
		buttonFree.SetActiveRecursively(true);
	}
	
	public override void OnExit(){
		base.OnExit();
		buttonDraft.SetActiveRecursively(false);
		buttonFree.SetActiveRecursively(false);
	}
	
	public override void Refresh(){
		base.Refresh();
		table.Clear();
		table.SetScrollY(0);
		System.Collections.Generic.List<int> freeIds = AppManager.instance.StorageManager.GetFreeAgentIds();
		for(int i = 0; i < freeIds.Count; ++i)
		{
			AddNewPlayerItem(freeIds[i]);
		}
	}
	
	public void AddNewPlayerItem(int playerId){
		GameObject item = (GameObject)Instantiate(playerPrefab);
		if(item != null){
			// The player id is the table key for its row.
			table.AddItem(item, playerId);
			item.GetComponent<FreePlayerItem>().Set(playerId);
			SetForwardEventsTarget(item, table.gameObject);
		}
	}
	
	public void AddRosterTitle(string title){
		GameObject item = (GameObject)Instantiate(titilePrefab);
		if(item != null){
			// Title rows get an empty key rather than an id.
			table.AddItem(item, string.Empty);
			item.GetComponent<TeamRosterSectionTitleItem>().Set(title);
			SetForwardEventsTarget(item, table.gameObject);
		}
	}
}
