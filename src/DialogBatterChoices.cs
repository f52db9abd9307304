/*
 * Dialog offering steal, hit and bunt. Setup stores one callback per button, and each button
 * handler runs its callback if set and then closes the dialog.
 */
using UnityEngine;
using System;

public class DialogBatterChoices : UIDialog
{
	public GameObject stealOption;

	public void Setup(Action stealAction, Action hitAction, Action buntAction)
	{
		this.stealAction = stealAction;
		this.hitAction = hitAction;
		this.buntAction = buntAction;
	}

	Action stealAction;
	Action hitAction;
	Action buntAction;

	public void StealAction()
	{
		if (stealAction != null){
			stealAction();}

		Close();
	}

	public void HitAction()
	{
		if (hitAction != null){
			hitAction();}

		Close();
	}

	public void BuntAction()
	{
		if (buntAction != null){
			buntAction();}

		Close();
	}
}
