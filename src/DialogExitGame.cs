/*
 * Exit confirmation dialog. Setup moves the button and label to their open positions and shows the
 * small exit view when that view is ready, and otherwise collapses both to y 60. Yes sets a
 * notification and quits, and No hides the view and closes.
 */
using UnityEngine;

public class DialogExitGame : UIDialog
{
	public Transform button;

	public Transform label;

	public void Hide()
	{
		SetClose();
	}

	public void NoAction()
	{
		Platform.HideFullScreenSmall();
		Close();
	}

	public void SetClose()
	{
		button.localPosition = new Vector3(0f, 60f, 0f);
		label.localPosition = new Vector3(0f, 60f, 0f);
	}

	public void SetOpen()
	{
		button.localPosition = new Vector3(0f, -150f, 0f);
		label.localPosition = new Vector3(0f, 250f, 0f);
	}

	public void Setup()
	{
		if (Platform.IsFullScreenSmallReady())
		{
			Platform.ShowFullScreenExitSmall();
			SetOpen();
		}
		else
		{
			SetClose();
		}
	}

	public void ShowMoreGames()
	{
		Platform.ShowMoreGames();
	}

	public void YesAction()
	{
		AppManager.instance.SetNotification();
		Application.Quit();
	}
}
