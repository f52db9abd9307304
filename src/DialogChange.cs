using System;
using UnityEngine;

/// <summary>
/// Choice of a new pitcher or a pinch hitter between two candidates.
/// </summary>
public class DialogChange : UIDialog
{
	private Action backAction;

	public void BackAction()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		if (backAction != null)
		{
			backAction();
		}
		Close();
	}
}
