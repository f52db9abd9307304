/*
 * Asks whether a runner takes an extra base. Setup stores the go and stay callbacks and fills the
 * result, name, speed and button texts. Each button plays a click, runs its callback and closes
 * the dialog.
 */
using System;
using UnityEngine;

public class DialogGoExtraBase : UIDialog
{
	private Action goAction;

	private Action stayAction;

	public UILabel resultInfo;

	public UILabel runnerInfo;

	public UILabel playerName;

	public UILabel speed;

	public UILabel buttonGo;

	public UILabel buttonStay;

	public GameObject go;

	public GameObject stay;

	public void GoAction()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		if (goAction != null)
		{
			goAction();
		}
		Close();
	}

	public void Setup(Action goAction, Action stayAction, string result, int baseNum, string name, int speed)
	{
		this.goAction = goAction;
		this.stayAction = stayAction;
		if (resultInfo != null)
		{
			resultInfo.text = result;
		}
		if (playerName != null)
		{
			playerName.text = name;
		}
		if (this.speed != null)
		{
			this.speed.text = "SPEED: " + speed;
		}
		if (runnerInfo != null)
		{
			// A "Fly out!" result takes precedence over baseNum, and a baseNum other than 2 or 3
			// leaves runnerInfo unchanged.
			if (result == "Fly out!")
			{
				runnerInfo.text = "Advanced Runner at 3rd base.";
			}
			else if (baseNum == 2)
			{
				runnerInfo.text = "Advanced Runner is running to 2nd base.";
			}
			else if (baseNum == 3)
			{
				runnerInfo.text = "Advanced Runner is running to 3rd base.";
			}
		}
		if (buttonGo != null)
		{
			// Only baseNum 2 gets the 3rd-base wording; any other value gets the home and 3rd
			// wording, so baseNum 3 gives GO HOME! and STAY AT 3RD!.
			if (baseNum == 2)
			{
				buttonGo.text = "GO TO 3RD!";
			}
			else
			{
				buttonGo.text = "GO HOME!";
			}
		}
		if (buttonStay != null)
		{
			if (baseNum == 2)
			{
				buttonStay.text = "STAY AT 2ND!";
			}
			else
			{
				buttonStay.text = "STAY AT 3RD!";
			}
		}
	}

	public void StayAction()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		if (stayAction != null)
		{
			stayAction();
		}
		Close();
	}
}
