/*
 * Presents a newly obtained player. Set hides the dialog's controller object and starts a
 * coroutine that, after about one second, re-enables it, fills every field through DelaySet and
 * replays the controller's TweenAlpha from the start, so the card fades in. OKAction closes the
 * dialog and then starts the level-up flow when AppManager reports one is due.
 */
using System.Collections;
using UnityEngine;

public class DialogGetPlayer : UIDialog
{
	public UILabel label1;

	public UILabel labelNum1;

	public UILabel label2;

	public UILabel labelNum2;

	public UILabel label3;

	public UILabel labelNum3;

	public UILabel label4;

	public UILabel labelNum4;

	public UILabel playerName;

	public UITexture playerImg;

	public UILabel labelPosition;

	public UISprite[] stars;

	public UILabel placedPosition;

	public UISprite[] playerBg;

	private IEnumerator delay(PlayerData playerData, ERosterPositionType type)
	{
		float time = 1f;
		// The countdown uses Time.deltaTime, which is scaled time, so the wait does not advance
		// while Time.timeScale is 0.
		while (time > 0f)
		{
			time -= Time.deltaTime;
			yield return null;
		}
		base.controller.gameObject.SetActiveRecursively(true);
		DelaySet(playerData, type);
		// The controller object must carry a TweenAlpha. ResetToBeginning before PlayForward
		// restarts the fade even if it has already run.
		base.controller.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
		base.controller.gameObject.GetComponent<TweenAlpha>().PlayForward();
	}

	public void DelaySet(PlayerData playerData, ERosterPositionType type)
	{
		if (playerData.Handedness == EHandedness.Left)
		{
			labelNum1.text = "L";
		}
		else
		{
			labelNum1.text = "R";
		}
		// Batters show power, hitting and speed, and anyone else shows arm, control and stuff,
		// always in the same four label slots.
		if (playerData.IsBatter())
		{
			label1.text = "BAT";
			label2.text = "PWR";
			label3.text = "HIT";
			label4.text = "SPD";
			labelNum2.text = playerData.PowerRating.ToString();
			labelNum3.text = playerData.HittingRating.ToString();
			labelNum4.text = playerData.SpeedRating.ToString();
		}
		else
		{
			label1.text = "PITCH";
			label2.text = "ARM";
			label3.text = "CTL";
			label4.text = "STF";
			labelNum2.text = playerData.ArmRating.ToString();
			labelNum3.text = playerData.ControlRating.ToString();
			labelNum4.text = playerData.StuffRating.ToString();
		}
		playerName.text = playerData.PlayerName;
		labelPosition.text = PlayerUtils.Abbr(playerData.PlayerPosition);
		playerImg.mainTexture = (Texture)Resources.Load("Player/" + playerData.Photo);
		PlayerUtils.SetStar(stars, playerData.OverallRating);
		PlayerUtils.SetPlayerBg(playerBg, playerData.OverallRating);
		// For Inactive the placement line is hidden; any other position is named in it.
		if (type != ERosterPositionType.Inactive)
		{
			placedPosition.text = "Player placed at " + PlayerUtils.Abbr(type);
		}
		else
		{
			placedPosition.gameObject.SetActiveRecursively(false);
		}
	}

	public void OKAction()
	{
		Close();
		if (AppManager.instance.ShouldLevelUp())
		{
			ShellManager.instance.SetLevelUp();
		}
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonBack);
	}

	public void Set(PlayerData playerData, ERosterPositionType type)
	{
		base.controller.gameObject.SetActiveRecursively(false);
		StartCoroutine(delay(playerData, type));
	}
}
