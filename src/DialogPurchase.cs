using UnityEngine;

/// <summary>
/// Six coin or gem packs for real money. Coins are billing ids 0 to 5 and gems 6 to 11; the store
/// grants a pack through Platform.OnPurchaseSuccess, which then calls back here.
/// </summary>
public class DialogPurchase : UIDialog
{
	public UILabel[] labelNum;
	public UILabel[] labelPrice;

	private int offset;

	public void Setup(ECurrencyType currencyType)
	{
		Platform.HideFeatureView();
		offset = currencyType == ECurrencyType.Gem ? 6 : 0;
		for (int i = 0; i < 6; i++)
		{
			labelNum[i].text = Platform.coinNum[offset + i].ToString();
			labelPrice[i].text = Platform.moneyNum[i];
		}
	}

	/// <summary>
	/// Pack 0 to 5.
	/// </summary>
	public void BuyAction(int pack)
	{
		Platform.Billing(offset + pack, OnPurchased);
	}

	private void OnPurchased()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.PurchaseSuccess);
		// The match has no top menu.
		if (ShellManager.instance != null)
		{
			ShellManager.instance.topMenu.Refresh();
		}
	}

	public void CloseAction()
	{
		Close();
		if (ShellManager.instance != null && !ShellManager.instance.IsBuyMenu())
		{
			Platform.ShowFeatureView();
		}
	}
}
