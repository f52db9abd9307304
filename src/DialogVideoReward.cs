using UnityEngine;

/// <summary>
/// Offers a rewarded video. isChips tells StorageManager.GetAdsPurchase, which the ad's success
/// calls, which reward to grant.
/// </summary>
public class DialogVideoReward : UIDialog
{
	public UILabel labelInfo;

	public void Setup(bool isChips)
	{
		AppManager.instance.isChips = isChips;
		labelInfo.text = isChips ? "Watch a video for free chips!" : "Watch a video for free coins!";
	}

	public void WatchAction()
	{
		Platform.ShowUnityAds();
		Close();
	}
}
