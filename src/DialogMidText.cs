/*
 * Setup appends dismiss to the controller's OnBringInComplete delegate and shows exactly one
 * timing image: "Great!" and "Too Early!" select their own images, and any other string selects
 * late.
 */
using System;
using UnityEngine;

public class DialogMidText : UIDialog
{
	public GameObject late;

	public GameObject great;

	public GameObject early;

	public void Setup(string str, Action<ControlStateController> dismiss)
	{
		// Delegate.Combine adds rather than replaces, so each Setup call on the same controller
		// adds one more handler.
		base.controller.OnBringInComplete = (Action<ControlStateController>)Delegate.Combine(base.controller.OnBringInComplete, dismiss);
		if (str == "Great!")
		{
			great.SetActiveRecursively(true);
			late.SetActiveRecursively(false);
			early.SetActiveRecursively(false);
		}
		else if (str == "Too Early!")
		{
			great.SetActiveRecursively(false);
			late.SetActiveRecursively(false);
			early.SetActiveRecursively(true);
		}
		else
		{
			great.SetActiveRecursively(false);
			late.SetActiveRecursively(true);
			early.SetActiveRecursively(false);
		}
	}
}
