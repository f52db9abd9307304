/*
 * Builds the boosts store list. Refresh clears the table and adds items for ids 1 to 3, storing
 * each component at index id-1 so OnEnter can update their owned counts.
 */
using UnityEngine;

public class StoreBoostsMenu : ShellMenu {

	public GameObject titlePrefab;
	public GameObject boostsPrefab;
	public UIVTable table;

	public StoreBoostsItem[] boost;

	public override void Init(){
		base.Init();
		// This must be allocated before Refresh, since AddNewBoostsItem writes into it.
		boost = new StoreBoostsItem[3];
		Refresh();
	}
	
	public override void OnEnter(){
		base.OnEnter();
		table.SetScrollY(0);
		for(int i=0; i<3;i++){
			boost[i].UpdateNum();
		}
	}
	
	public override void Refresh(){
		base.Refresh();
		table.Clear();
		table.SetScrollY(0);
		AddRosterTitle("BOOSTS");
		AddNewBoostsItem(1);
		AddNewBoostsItem(2);
		AddNewBoostsItem(3);
	}

	private void AddNewBoostsItem(int id){
		GameObject item = (GameObject)Instantiate(boostsPrefab);
		if(item != null){
			table.AddItem(item, id);
			boost[id-1] = item.GetComponent<StoreBoostsItem>();
			item.GetComponent<StoreBoostsItem>().Set(id);
			SetForwardEventsTarget(item, table.gameObject);
		}
	}
	
	private void AddRosterTitle(string title){
	}
}
