using System;
using UnityEngine;

/// <summary>
/// Final line score: runs, hits and errors of the home and visiting teams under the result title.
/// OK closes it and runs onClose.
/// </summary>
public class DialogEndOfGame : UIDialog
{
	public UILabel labelTitle;
	public UILabel homeName;
	public UILabel homeR;
	public UILabel homeH;
	public UILabel homeE;
	public UILabel visitName;
	public UILabel visitR;
	public UILabel visitH;
	public UILabel visitE;

	private Action onClose;

	public void Setup(string title, string hName, string hR, string hH, string hE, string vName, string vR, string vH, string vE, Action onClose)
	{
		labelTitle.text = title;
		homeName.text = hName;
		homeR.text = hR;
		homeH.text = hH;
		homeE.text = hE;
		visitName.text = vName;
		visitR.text = vR;
		visitH.text = vH;
		visitE.text = vE;
		this.onClose = onClose;
	}

	public void OKAction()
	{
		Close();
		if (onClose != null)
		{
			onClose();
		}
	}
}
