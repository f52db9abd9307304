using UnityEngine;

/// <summary>
/// The bar over every screen: the team's coins and gems, each with a "+" button that opens the
/// purchase dialog for that currency.
/// </summary>
public class TopMenu : ShellMenu
{
	public UILabel labelMoney;
	public UILabel labelGem;

	void Start()
	{
		Refresh();
	}

	public override void Refresh()
	{
		labelMoney.text = AppManager.instance.StoreManager.myTeamData.money.ToString();
		labelGem.text = AppManager.instance.StoreManager.myTeamData.gem.ToString();
	}

	public void MoneyAction()
	{
		ShellManager.instance.ShowDialogPurchase(ECurrencyType.Money);
	}

	public void GemAction()
	{
		ShellManager.instance.ShowDialogPurchase(ECurrencyType.Gem);
	}
}
