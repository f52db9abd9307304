using System;
using UnityEngine;

/// <summary>
/// Yes/No question. Either answer closes the dialog, then runs its action if one was given.
/// </summary>
public class DialogRequest : UIDialog
{
	public UILabel labelInfo;

	private Action yesAction;
	private Action noAction;

	public void Setup(RequestType type, Action yes, Action no)
	{
		yesAction = yes;
		noAction = no;
		if (type == RequestType.Restart)
		{
			labelInfo.text = "Start a new game? The saved game will be lost.";
		}
		else if (type == RequestType.Inactive)
		{
			labelInfo.text = "Trade all your inactive players for a draft pick?";
		}
		else
		{
			labelInfo.text = "Enjoying the game? Please rate it!";
		}
	}

	public void YesAction()
	{
		Close();
		if (yesAction != null)
		{
			yesAction();
		}
	}

	public void NoAction()
	{
		Close();
		if (noAction != null)
		{
			noAction();
		}
	}
}
