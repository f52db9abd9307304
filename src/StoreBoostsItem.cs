/*
 * Shows one boost entry in the store. Set(id) fills the labels and logo for a 1-based boost id and
 * reads the owned count. The three buy methods pass a purchase type and the callback
 * OnPurchaseFinished to the storage manager. On success that callback plays a sound, refreshes the
 * top menu and re-reads the count. Call Set before any buy, because id is 0 until then.
 */
using UnityEngine;

public class StoreBoostsItem : MonoBehaviour {

	public UILabel labelName;
	public UILabel info;
	public UILabel ownNum;
	public UILabel price1;
	public UILabel price2;
	public UILabel price3;
	public UISprite logo;

	private int id;

	private void BuyAction(int type){
		AppManager.instance.StorageManager.PurchaseBoosts(id, type, OnPurchaseFinished);
	}

	public void BuySingle(){
		BuyAction(1);
	}

	/// <summary>
	/// Type 3 is the ten-pack and 2 the triple, matching the order of price2 (triple price) and
	/// price3 (ten price) set in Set.
	/// </summary>
	public void BuyTen(){
		BuyAction(3);
	}

	public void BuyTriple(){
		BuyAction(2);
	}

	public void OnPurchaseFinished(bool success){
		if(success){
			MonoInstance<AudioManager>.instance.PlaySound(SoundIds.PurchaseSuccess);
			ShellManager.instance.topMenu.Refresh();
			UpdateNum();
		}
	}

	public void Set(int id){
		this.id = id;

		labelName.text = AppManager.instance.StorageManager.SuppliesDataList.GetName(id);
		info.text = AppManager.instance.StorageManager.SuppliesDataList.GetInfo(id);
		price1.text = AppManager.instance.StorageManager.SuppliesDataList.GetPrice1(id).ToString();
		price2.text = AppManager.instance.StorageManager.SuppliesDataList.GetPrice2(id).ToString();
		price3.text = AppManager.instance.StorageManager.SuppliesDataList.GetPrice3(id).ToString();
		// The sprite table is 0-based, so boost id 1 uses entry 0.
		logo.spriteName = GlobeData.spriteNameBoosts[id-1];
		UpdateNum();
	}

	public void UpdateNum(){
		MyTeamData data = AppManager.instance.StoreManager.myTeamData;
		int owned;
		// Id 1 reads autoPlayNum and 2 reads iceWrapNum; any other id, including 3, falls through
		// to energyNum.
		if(id==1){
			owned = data.autoPlayNum;
		}
		else if(id==2){
			owned = data.iceWrapNum;
		}
		else{
			owned = data.energyNum;
		}
		ownNum.text = "YOU OWN:" + owned;
	}
}
