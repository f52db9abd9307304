using System;
using UnityEngine;

/// <summary>
/// Match-up card before the pitch, with bunt, steal, pinch-hitter and hit buttons.
/// </summary>
public class DialogBatterInfo : UIDialog
{
	private Action hitAction;

	public void HitAction()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		if (hitAction != null)
		{
			hitAction();
		}
		Close();
	}
}
