/*
 * Shows the score summary between halves of an inning. Setup fills the team names, scores and
 * logos and stores the two callbacks, and each button handler runs its callback before closing.
 * Setup also decides whether the small full-screen platform view appears and resets the shared
 * gameplay timer, so it should run once each time the dialog is shown.
 */
using System;
using UnityEngine;

public class DialogEndOfInning : UIDialog
{
	public UILabel inning;

	public UILabel visitName;

	public UILabel homeName;

	public UILabel visitScore;

	public UILabel homeScore;

	public UITexture visitLogo;

	public UITexture homeLogo;

	private Action AutoPlayaction;

	private Action Playaction;

	public void AutoPlayAction()
	{
		if (AutoPlayaction != null)
		{
			AutoPlayaction();
		}
		Close();
	}

	public void PlayAction()
	{
		if (Playaction != null)
		{
			Playaction();
		}
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		Platform.HideFeatureView();
		Close();
	}

	public void Setup(string inning, string visitName, string homeName, string visitScore, string homeScore, int visit, int home, bool isAuto, Action autoAction, Action playAction)
	{
		Platform.ShowFeatureView();
		// The small full-screen view appears after every bottom half, but after a top half only
		// when gameTime exceeds 60; for example 45 shows nothing and 61 shows it.
		if (AppManager.instance.ActiveGame.Scoreboard.InningHalf == EInningHalf.Bottom)
		{
			Platform.ShowFullScreenSmall();
		}
		else if (GameplayManager.Instance.gameTime > 60f)
		{
			Platform.ShowFullScreenSmall();
		}
		// Zeroing the timer here makes the next top-half check count from this dialog onward.
		GameplayManager.Instance.gameTime = 0f;
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.BgmTransfer);
		AutoPlayaction = autoAction;
		Playaction = playAction;
		if (this.inning != null)
		{
			this.inning.text = inning;
		}
		if (this.visitName != null)
		{
			this.visitName.text = visitName;
		}
		if (this.visitScore != null)
		{
			this.visitScore.text = visitScore;
		}
		if (this.homeName != null)
		{
			this.homeName.text = homeName;
		}
		if (this.homeScore != null)
		{
			this.homeScore.text = homeScore;
		}
		if (visitLogo != null)
		{
			// The logo path appends the team number, so visit 3 loads Logo/logo3.
			visitLogo.mainTexture = (Texture)Resources.Load("Logo/logo" + visit);
		}
		if (homeLogo != null)
		{
			homeLogo.mainTexture = (Texture)Resources.Load("Logo/logo" + home);
		}
	}
}
