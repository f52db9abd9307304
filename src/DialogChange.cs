using System;
using UnityEngine;

/// <summary>
/// Choice of a new pitcher or a pinch hitter between two candidates.
/// </summary>
public class DialogChange : UIDialog
{
	public UILabel labelTitle;

	public UILabel currentName;

	public UILabel currentInfo;

	public UILabel choice1Name;

	public UILabel choice1Info;

	public UILabel choice2Name;

	public UILabel choice2Info;

	public GameObject ButtonChoice1;

	public GameObject ButtonChoice2;

	private Action action1;

	private Action action2;

	private Action backAction;

	/// <summary>
	/// isPitcher shows pitchers' ratings, otherwise batters'. A missing second candidate (null)
	/// hides its button.
	/// </summary>
	public void Setup(bool isPitcher, PlayerData current, PlayerData choice1, PlayerData choice2, Action action1, Action action2, Action back)
	{
		this.action1 = action1;
		this.action2 = action2;
		backAction = back;
		labelTitle.text = isPitcher ? "CHANGE PITCHER" : "PINCH HITTER";
		currentName.text = current.PlayerName;
		currentInfo.text = Info(isPitcher, current);
		choice1Name.text = choice1.PlayerName;
		choice1Info.text = Info(isPitcher, choice1);
		if (choice2 == null)
		{
			ButtonChoice2.SetActiveRecursively(false);
		}
		else
		{
			choice2Name.text = choice2.PlayerName;
			choice2Info.text = Info(isPitcher, choice2);
		}
	}

	private static string Info(bool isPitcher, PlayerData player)
	{
		if (isPitcher)
		{
			return "ARM " + player.ArmRating + " CTL " + player.ControlRating + " STF " + player.StuffRating + " VIT " + player.Vitality;
		}
		return PlayerUtils.Abbr(player.PlayerPosition) + " HIT " + player.HittingRating + " POW " + player.PowerRating + " SPD " + player.SpeedRating;
	}

	public void Choice1()
	{
		Choose(action1);
	}

	public void Choice2()
	{
		Choose(action2);
	}

	/// <summary>
	/// Keeps the player; also the back key.
	/// </summary>
	public void BackAction()
	{
		Choose(backAction);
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
