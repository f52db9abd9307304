/*
 * Pause menu. Setup stores three callbacks and shows the feature view outside tutorials, or during
 * a tutorial only when firstPlay is set. Home and Resume play a click, run their callback, hide
 * the view and close. Setting only runs its callback and leaves the dialog open.
 */
using System;
using UnityEngine;

public class DialogPause : UIDialog
{
	private Action settingAction;

	private Action homeAction;

	private Action resumeAction;

	public void HomeAction()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		if (homeAction != null)
		{
			homeAction();
		}
		Platform.HideFeatureView();
		Close();
	}

	public void ResumeAction()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		if (resumeAction != null)
		{
			resumeAction();
		}
		Platform.HideFeatureView();
		Close();
	}

	public void SettingAction()
	{
		if (settingAction != null)
		{
			settingAction();
		}
	}

	public void Setup(Action settingAction, Action homeAction, Action resumeAction)
	{
		if (AppManager.instance.isTutorials)
		{
			if (AppManager.instance.StoreManager.myTeamData.tutorialsData.firstPlay)
			{
				Platform.ShowFeatureView();
			}
		}
		else
		{
			Platform.ShowFeatureView();
		}
		this.settingAction = settingAction;
		this.homeAction = homeAction;
		this.resumeAction = resumeAction;
	}
}
