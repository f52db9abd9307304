/*
 * Builds the batters roster in three sections. LINEUP lists the nine positions in a fixed order
 * and SUBSTITUTES lists three subs. INACTIVE lists those inactive ids that BatterDataList finds
 * and reports as batters. OnEnter offers the trade dialog once the inactive stars reach the
 * threshold, unless showTrade is already set.
 */
using UnityEngine;

public class TeamBattersMenu : TeamMenu {
	public override void Init(){
		base.Init();
		Refresh();
	}
	
	public override void OnEnter(){
		base.OnEnter();
		if(!AppManager.instance.StoreManager.myTeamData.showTrade && AppManager.instance.StoreManager.myTeamData.GetInactivePlayerStar() >= GlobeData.InactivePlayerStarNum[3]){
			// The flag is set before the dialog is requested, so later entries skip the offer.
			// This method does not save the flag itself.
			AppManager.instance.StoreManager.myTeamData.showTrade = true;
			ShellManager.instance.ShowDialogRequest(RequestType.Inactive, AppManager.instance.StorageManager.TradePlayer, null);
		}
		table.SetScrollY(0);
	}
	
	public override void Refresh(){
		RosterData myTeamRosterData = AppManager.instance.StoreManager.myTeamData.rosterData;
		// The table is cleared first so repeated Refresh calls do not append duplicate rows.
		table.Clear();
		table.SetScrollY(0);

		AddRosterTitle("LINEUP");
		AddNewRosterItem(myTeamRosterData.Catcher);
		AddNewRosterItem(myTeamRosterData.FirstBase);
		AddNewRosterItem(myTeamRosterData.SecondBase);
		AddNewRosterItem(myTeamRosterData.ThirdBase);
		AddNewRosterItem(myTeamRosterData.Shortstop);
		AddNewRosterItem(myTeamRosterData.LeftField);
		AddNewRosterItem(myTeamRosterData.CenterField);
		AddNewRosterItem(myTeamRosterData.RightField);
		AddNewRosterItem(myTeamRosterData.DesignatedHitter);

		AddRosterTitle("SUBSTITUTES");
		AddNewRosterItem(myTeamRosterData.Sub1);
		AddNewRosterItem(myTeamRosterData.Sub2);
		AddNewRosterItem(myTeamRosterData.Sub3);

		AddRosterTitle("INACTIVE");
		for (int i = 0; i < AppManager.instance.StoreManager.myTeamData.inactiveBatter.Count; ++i) {
			PlayerData playerData = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.StoreManager.myTeamData.inactiveBatter[i]);
			// Ids that are not found, or are not batters, are left out of the INACTIVE section.
			if(playerData != null && playerData.IsBatter()){
				AddNewRosterItem(AppManager.instance.StoreManager.myTeamData.inactiveBatter[i]);
			}
		}
	}
}
