/*
 * Shows the pitcher and batter matchup during play and offers pick-off, pitching change, energy
 * drink and throw. Setup must run first: it stores the team and pitcher that SetNum and
 * UpdatePitcher read, hides buttons whose flags are false, fills both player cards and stores four
 * callbacks. Throw, change and pick-off each play a click, run their callback and close. The drink
 * restores the pitcher's vitality in the active game, paid with an owned energy item or with gems,
 * and the dialog stays open.
 */
using System;
using UnityEngine;

public class DialogPitcherInfo : UIDialog
{
	public UILabel pitcherName;

	public UILabel pitcherPosition;

	public UILabel pitcherVit;

	public UITexture pitcherTexture;

	public UILabel pitch;

	public UILabel arm;

	public UILabel ctl;

	public UILabel stf;

	public UILabel pitchType;

	public UISprite[] pitcherStar;

	public UISprite[] pitcherBg;

	public UILabel batterName;

	public UILabel batterPosition;

	public UITexture batterTexture;

	public UILabel bat;

	public UILabel hit;

	public UILabel power;

	public UILabel speed;

	public UISprite[] batterStar;

	public UISprite[] batterBg;

	public GameObject ButtonPickOff;

	public GameObject ButtonChange;

	public GameObject ButtonEnery;

	public GameObject eneryGem;

	public UILabel eneryOwn;

	private Action Throwaction;

	private Action Changeaction;

	private Action PickOffaction;

	private Action Drinkaction;

	/// <summary>
	/// Set by Setup and read by UpdatePitcher for the vitality label.
	/// </summary>
	private TeamData team;

	private PlayerData pitcher;

	public void ChangeAction()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		if (Changeaction != null)
		{
			Changeaction();
		}
		Close();
	}

	public void DrinkAction()
	{
		bool flag = false;
		// An owned energy item is spent first, and gems are charged only when none are left.
		if (AppManager.instance.StoreManager.myTeamData.energyNum > 0)
		{
			AppManager.instance.StoreManager.myTeamData.energyNum--;
			flag = true;
		}
		else
		{
			int num = AppManager.instance.StorageManager.SuppliesDataList.GetPrice1(3);
			if (AppManager.instance.StoreManager.myTeamData.gem >= num)
			{
				Platform.FlurryLogEvent(Flurry.Item, FlurryType.ItemPurchase, 203);
				AppManager.instance.StoreManager.myTeamData.gem -= num;
				flag = true;
			}
			else
			{
				// With too few gems, the purchase dialog opens and nothing else changes.
				MonoInstance<UIPlaying>.instance.ShowDialogPurchase();
			}
		}
		if (flag)
		{
			Platform.FlurryLogEvent(Flurry.Item, FlurryType.ItemUse, 203);
			AudioManager instance = MonoInstance<AudioManager>.instance;
			instance.PlaySound(SoundIds.PurchaseSuccess);
			// Vitality is reset to the value AppManager.GetVitality gives for the active pitching
			// team's pitcher. The labels are then refreshed before the caller's drink callback
			// runs.
			AppManager.instance.ActiveGame.PitchingTeam.CurrentPitcherVitality = AppManager.instance.GetVitality(AppManager.instance.ActiveGame.PitchingTeam.Pitcher);
			UpdatePitcher();
			if (Drinkaction != null)
			{
				Drinkaction();
			}
		}
	}

	public void PickOffAction()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		if (PickOffaction != null)
		{
			PickOffaction();
		}
		Close();
	}

	private void SetNum()
	{
		string green = "[00FF00]";
		string red = "[FF0000]";
		if (arm != null)
		{
			int armRating = pitcher.ArmRating;
			int modifiedArmRatingDueToCurrentPitcherFatigue = MonoInstance<BaseballSim>.instance.GetModifiedArmRatingDueToCurrentPitcherFatigue(armRating);
			// Arm, stuff and control all follow the same rule. An unchanged rating prints plain,
			// and a fatigued value below half the base prints red, otherwise green, followed by
			// the loss. For example, arm 80 reduced to 36 (0.45) prints red 36 and (-44), while 80
			// reduced to 60 (0.75) prints green 60 and (-20).
			if (armRating == modifiedArmRatingDueToCurrentPitcherFatigue)
			{
				arm.text = armRating.ToString();
			}
			else if ((float)modifiedArmRatingDueToCurrentPitcherFatigue * 1f / (float)armRating < 0.5f)
			{
				arm.text = red + modifiedArmRatingDueToCurrentPitcherFatigue + "[-](-" + (armRating - modifiedArmRatingDueToCurrentPitcherFatigue) + ")";
			}
			else
			{
				arm.text = green + modifiedArmRatingDueToCurrentPitcherFatigue + "[-](-" + (armRating - modifiedArmRatingDueToCurrentPitcherFatigue) + ")";
			}
		}
		if (stf != null)
		{
			int stuffRating = pitcher.StuffRating;
			int modifiedStuffRatingDueToCurrentPitcherFatigue = MonoInstance<BaseballSim>.instance.GetModifiedStuffRatingDueToCurrentPitcherFatigue(stuffRating);
			if (stuffRating == modifiedStuffRatingDueToCurrentPitcherFatigue)
			{
				stf.text = stuffRating.ToString();
			}
			else if ((float)modifiedStuffRatingDueToCurrentPitcherFatigue * 1f / (float)stuffRating < 0.5f)
			{
				stf.text = red + modifiedStuffRatingDueToCurrentPitcherFatigue + "[-](-" + (stuffRating - modifiedStuffRatingDueToCurrentPitcherFatigue) + ")";
			}
			else
			{
				stf.text = green + modifiedStuffRatingDueToCurrentPitcherFatigue + "[-](-" + (stuffRating - modifiedStuffRatingDueToCurrentPitcherFatigue) + ")";
			}
		}
		if (ctl != null)
		{
			int controlRating = pitcher.ControlRating;
			int modifiedControlRatingDueToCurrentPitcherFatigue = MonoInstance<BaseballSim>.instance.GetModifiedControlRatingDueToCurrentPitcherFatigue(controlRating);
			if (controlRating == modifiedControlRatingDueToCurrentPitcherFatigue)
			{
				ctl.text = controlRating.ToString();
			}
			else if ((float)modifiedControlRatingDueToCurrentPitcherFatigue * 1f / (float)controlRating < 0.5f)
			{
				ctl.text = red + modifiedControlRatingDueToCurrentPitcherFatigue + "[-](-" + (controlRating - modifiedControlRatingDueToCurrentPitcherFatigue) + ")";
			}
			else
			{
				ctl.text = green + modifiedControlRatingDueToCurrentPitcherFatigue + "[-](-" + (controlRating - modifiedControlRatingDueToCurrentPitcherFatigue) + ")";
			}
		}
	}

	public void Setup(PlayerData pitcher, PlayerData batter, TeamData team, bool isPickOff, Action pickOff, bool isChange, Action change, bool isDrink, Action drink, Action throwBall)
	{
		this.team = team;
		this.pitcher = pitcher;
		// Buttons are only hidden here and never shown again, so a button switched off stays
		// hidden on this instance.
		if (!isPickOff)
		{
			ButtonPickOff.SetActiveRecursively(false);
		}
		if (!isChange)
		{
			ButtonChange.SetActiveRecursively(false);
		}
		if (!isDrink)
		{
			ButtonEnery.SetActiveRecursively(false);
		}
		else if (AppManager.instance.StoreManager.myTeamData.energyNum == 0)
		{
			eneryOwn.gameObject.SetActiveRecursively(false);
		}
		else
		{
			eneryGem.SetActiveRecursively(false);
			eneryOwn.text = "OWN:" + AppManager.instance.StoreManager.myTeamData.energyNum;
		}
		// The throw has no flag, so ThrowAction is always offered.
		Throwaction = throwBall;
		Changeaction = change;
		Drinkaction = drink;
		PickOffaction = pickOff;
		string pitchNames = string.Empty;
		// Pitch names are looked up by each pitch type's enum value and joined with commas and no
		// spaces, so two types give "A,B".
		for (int i = 0; i < pitcher.PitchTypes.Length; i++)
		{
			if (i != 0)
			{
				pitchNames += ',';
			}
			pitchNames += TrajectoryManager.pitchData[(int)pitcher.PitchTypes[i]].name;
		}
		pitchType.text = pitchNames;
		if (pitcher.Handedness == EHandedness.Left)
		{
			this.pitch.text = "L";
		}
		else
		{
			this.pitch.text = "R";
		}
		if (batter.Handedness == EHandedness.Left)
		{
			bat.text = "L";
		}
		else
		{
			bat.text = "R";
		}
		if (batterTexture != null)
		{
			batterTexture.mainTexture = (Texture)Resources.Load("Player/" + batter.Photo);
		}
		if (pitcherTexture != null)
		{
			pitcherTexture.mainTexture = (Texture)Resources.Load("Player/" + pitcher.Photo);
		}
		if (pitcherName != null)
		{
			pitcherName.text = pitcher.PlayerName;
		}
		if (pitcherPosition != null)
		{
			pitcherPosition.text = PlayerUtils.Abbr(pitcher.PlayerPosition);
		}
		if (batterName != null)
		{
			batterName.text = batter.PlayerName;
		}
		if (batterPosition != null)
		{
			batterPosition.text = PlayerUtils.Abbr(batter.PlayerPosition);
		}
		if (pitcherVit != null)
		{
			// Shows the team's current pitcher vitality over the pitcher's own Vitality value.
			int pitcherVitality = team.GetPitcherVitality();
			int vitality = pitcher.Vitality;
			pitcherVit.text = pitcherVitality + "/" + vitality;
		}
		// SetNum reads this.pitcher, so it must run after that field is assigned above.
		SetNum();
		if (power != null)
		{
			power.text = batter.PowerRating.ToString();
		}
		if (speed != null)
		{
			speed.text = batter.SpeedRating.ToString();
		}
		if (hit != null)
		{
			hit.text = batter.HittingRating.ToString();
		}
		// Both the stars and the background tint come from OverallRating.
		if (pitcherStar != null)
		{
			PlayerUtils.SetStar(pitcherStar, pitcher.OverallRating);
			PlayerUtils.SetPlayerBg(pitcherBg, pitcher.OverallRating);
		}
		if (batterStar != null)
		{
			PlayerUtils.SetStar(batterStar, batter.OverallRating);
			PlayerUtils.SetPlayerBg(batterBg, batter.OverallRating);
		}
	}

	public void ThrowAction()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		if (Throwaction != null)
		{
			Throwaction();
		}
		Close();
	}

	public void UpdatePitcher()
	{
		// UpdatePitcher hides the change and drink buttons, so after a drink neither can be used
		// again in this dialog.
		ButtonChange.SetActiveRecursively(false);
		ButtonEnery.SetActiveRecursively(false);
		// Without a vitality label, the fatigue-adjusted ratings are not refreshed either.
		if (pitcherVit != null)
		{
			int pitcherVitality = team.GetPitcherVitality();
			int vitality = pitcher.Vitality;
			pitcherVit.text = pitcherVitality + "/" + vitality;
			SetNum();
		}
	}
}
