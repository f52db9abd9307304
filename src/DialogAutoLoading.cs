/*
 * Dialog that hides the tutorial hand on Setup, then, once more than one second has passed, runs
 * the stored action and closes.
 */
using UnityEngine;
using System;

public class DialogAutoLoading : UIDialog
{
	public void Setup(Action action)
	{
		ShowAction = action;
		MonoInstance<TutorialsManager>.instance.SetHandFalse ();
		ftime = 0;
	}

	float ftime;
	Action ShowAction;

	void Update()
	{
		ftime += Time.deltaTime;

		if(ftime > 1f)
		{
			ShowAction();
			Close();
		}
	}
}
