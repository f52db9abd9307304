/*
 * Labels the trade offer with the team's combined inactive batter and pitcher count and passes the
 * trade request to the storage manager.
 */
using UnityEngine;

public class TradeItem : MonoBehaviour
{
	public void Set()
	{
		int inactiveCount = AppManager.instance.StoreManager.myTeamData.inactiveBatter.Count + AppManager.instance.StoreManager.myTeamData.inactivePitcher.Count;
		// The count is read only when Set runs, so call it again after the roster changes.
		this.labelInfo.text = "TRADE ALL " + inactiveCount + " OF YOUR INACTIVES FOR PICK";
	}

	public void TradeAction()
	{
		AppManager.instance.StorageManager.TradePlayer();
	}

	public UILabel labelInfo;
}
