/*
 * Monthly sale dialog with four tabs. Setup refreshes the month counters in the team's sale data,
 * shows purchases left and time left, picks the buy button sprite by whether any purchases remain,
 * and selects tab 0. The tab index in id decides both the amounts shown and the billing product.
 * BuyAction starts billing only while monthTimes is above zero, and the dialog closes on success.
 */
using UnityEngine;

public class DialogMonthSale : UIDialog
{
	public UILabel labelRemain;

	public UILabel labelName1;

	public UILabel labelName2;

	public UILabel labelName3;

	public UILabel labelPrice;

	public GameObject[] objYellow;

	public GameObject[] objBlack;

	public UILabel labelTime;

	public UISprite button;

	/// <summary>
	/// Selected tab, 0 to 3. Every tab handler sets it before SetTab, so BuyAction bills the tab
	/// that is shown.
	/// </summary>
	private int id;

	public void BuyAction()
	{
		AudioManager instance = MonoInstance<AudioManager>.instance;
		instance.PlaySound(SoundIds.ButtonClick);
		if (AppManager.instance.StoreManager.myTeamData.saleData.monthTimes > 0)
		{
			// The product number is 14 plus the tab, so tabs 0 to 3 bill 14 to 17.
			Platform.Billing(14 + id, CallBack);
		}
	}

	public void CallBack()
	{
		Close();
		AudioManager instance = MonoInstance<AudioManager>.instance;
		instance.PlaySound(SoundIds.PurchaseSuccess);
	}

	public void CloseAction()
	{
		Close();
		if (ShellManager.instance != null && !ShellManager.instance.IsBuyMenu())
		{
			Platform.ShowFeatureView();
		}
	}

	public void SetTab(int id)
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		labelName1.text = "X" + GlobeData.saleNum3[id];
		labelName2.text = GlobeData.saleNum1[id].ToString();
		labelName3.text = GlobeData.saleNum2[id].ToString();
		// Prices are fixed text per tab; an id outside 0 to 3 leaves the previous price in place.
		if (id == 0)
		{
			labelPrice.text = "ONLY$4.99";
		}
		else if (id == 1)
		{
			labelPrice.text = "ONLY$9.99";
		}
		else if (id == 2)
		{
			labelPrice.text = "ONLY$19.99";
		}
		else if (id == 3)
		{
			labelPrice.text = "ONLY$29.99";
		}
		for (int i = 0; i < 4; i++)
		{
			if (i == id)
			{
				objYellow[i].SetActiveRecursively(true);
				objBlack[i].SetActiveRecursively(false);
			}
			else
			{
				objYellow[i].SetActiveRecursively(false);
				objBlack[i].SetActiveRecursively(true);
			}
		}
	}

	public void Setup()
	{
		Platform.HideFeatureView();
		MonoInstance<TutorialsManager>.instance.SetHandFalse();
		id = 0;
		MySaleData saleData = AppManager.instance.StoreManager.myTeamData.saleData;
		saleData.UpdateMonth();
		// The bracketed code is NGUI color markup, and [-] ends the colored part.
		labelRemain.text = "Purchase Remaining [00f89d]" + saleData.monthTimes + "[-] times.";
		labelTime.text = "Time Left:" + saleData.RemainMonthTime();
		if (saleData.monthTimes == 0)
		{
			button.spriteName = "goumaianniu2";
			button.GetComponent<UIButton>().normalSprite = "goumaianniu2";
		}
		else
		{
			button.spriteName = "goumaianniu1";
			button.GetComponent<UIButton>().normalSprite = "goumaianniu1";
		}
		SetTab(id);
	}

	public void Tab1Action()
	{
		id = 0;
		SetTab(0);
	}

	public void Tab2Action()
	{
		id = 1;
		SetTab(1);
	}

	public void Tab3Action()
	{
		id = 2;
		SetTab(2);
	}

	public void Tab4Action()
	{
		id = 3;
		SetTab(3);
	}
}
