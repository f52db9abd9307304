using System;
using UnityEngine;

/// <summary>
/// Match-up card before the pitch, with bunt, steal, pinch-hitter and hit buttons.
/// </summary>
public class DialogBatterInfo : UIDialog
{
	public UILabel pitcherName;

	public UILabel pitcherVit;

	public UILabel pitchType;

	public UILabel arm;

	public UILabel ctl;

	public UILabel stf;

	public UILabel batterName;

	public UILabel batterPosition;

	public UILabel hit;

	public UILabel power;

	public UILabel speed;

	public GameObject ButtonBunt;

	public GameObject ButtonSteal;

	public GameObject ButtonChange;

	private Action buntAction;

	private Action stealAction;

	private Action changeAction;

	private Action hitAction;

	/// <summary>
	/// Buttons are only hidden here, so each Setup expects a fresh dialog, as DialogPitcherInfo.
	/// </summary>
	public void Setup(PlayerData pitcher, PlayerData batter, TeamData team, bool isBunt, Action bunt, bool isSteal, Action steal, bool isChange, Action change, Action hit)
	{
		if (!isBunt)
		{
			ButtonBunt.SetActiveRecursively(false);
		}
		if (!isSteal)
		{
			ButtonSteal.SetActiveRecursively(false);
		}
		if (!isChange)
		{
			ButtonChange.SetActiveRecursively(false);
		}
		buntAction = bunt;
		stealAction = steal;
		changeAction = change;
		hitAction = hit;
		pitchType.text = string.Join(",", Array.ConvertAll(pitcher.PitchTypes, t => TrajectoryManager.pitchData[(int)t].name));
		pitcherName.text = pitcher.PlayerName;
		pitcherVit.text = "VIT " + team.GetPitcherVitality() + "/" + pitcher.Vitality;
		arm.text = "ARM " + pitcher.ArmRating;
		ctl.text = "CTL " + pitcher.ControlRating;
		stf.text = "STF " + pitcher.StuffRating;
		batterName.text = batter.PlayerName;
		batterPosition.text = PlayerUtils.Abbr(batter.PlayerPosition);
		this.hit.text = "HIT " + batter.HittingRating;
		power.text = "POW " + batter.PowerRating;
		speed.text = "SPD " + batter.SpeedRating;
	}

	public void BuntAction()
	{
		Choose(buntAction);
	}

	public void StealAction()
	{
		Choose(stealAction);
	}

	/// <summary>
	/// A pinch hitter: opens the change dialog.
	/// </summary>
	public void ChangeAction()
	{
		Choose(changeAction);
	}

	/// <summary>
	/// Swing away; also the back key.
	/// </summary>
	public void HitAction()
	{
		Choose(hitAction);
	}

	private void Choose(Action action)
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		if (action != null)
		{
			action();
		}
		Close();
	}
}
