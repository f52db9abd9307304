/*
 * Hides the feature view while the dialog is open and shows it again on close unless a buy menu is
 * up. A finished purchase only closes the dialog and plays a sound.
 */
using UnityEngine;

/// <summary>
/// The weekly sale pack, billing id 13; StorageManager.GetWeekSale grants it.
/// </summary>
public class DialogWeekSale : UIDialog
{
	public void Setup()
	{
		Platform.HideFeatureView();
		MonoInstance<TutorialsManager>.instance.SetHandFalse();
	}

	public void BuyAction()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		Platform.Billing(13, CallBack);
	}

	public void CallBack()
	{
		Close();
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.PurchaseSuccess);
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
