using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// The odds and rules of the match: what the batter, pitcher, catcher and runners do, how a hit
/// turns out and how the hit ball flies. hitResult holds the outcome of the current play.
/// </summary>
public class BaseballSim : MonoInstance<BaseballSim>
{
	public enum EHitResult
	{
		None,
		Ball,
		Strike,
		Foul,
		Walk,
		Strikeout,
		HitByPitch,
		Single,
		Double,
		HomeRun,
		FlyOut,
		FlyOutRunnerOnThirdTags,
		Popout,
		Lineout,
		BuntPopout,
		GroundOutPossibleDP,
		GroundOutPossibleFieldersChoice,
		GroundOutRunnersAdvance,
		ErrorOneBaseOnFlyBall,
		ErrorOneBaseOnGrounderField,
		WildPitch,
		PassedBall,
		SafeOnSteal,
		OutOnSteal,
		SafeOnPickoff,
		OutOnPickoff,
		SafeGoingForExtraBase,
		OutGoingForExtraBase
	}

	public enum EContactType
	{
		None,
		WeakContact,
		GoodContact
	}

	public EHitResult hitResult;

	public EContactType contactType;

	public TargetBox targetBox;

	public float fFinalHitAngleUsed;

	public float fCameraRelativeHitAngle;

	/// <summary>
	/// Set by the pitch meter; read when the user's pitch is chosen.
	/// </summary>
	public float fThrowOffset;

	/// <summary>
	/// How far, in units along the pitch, the ball may be off the bat when the swing gets there
	/// (about 0.1 s of a pitch); a bunt is held out longer.
	/// </summary>
	private const float SwingWindow = 3f;
	private const float BuntWindow = 5f;

	/// <summary>
	/// Slowest fielder run speed in units/s; out results land where even he gets under the ball.
	/// </summary>
	private const float SlowestFielderSpeed = 5f;

	/// <summary>
	/// Pitch speed below a fastball in mph, indexed by (int)EPitchType.
	/// </summary>
	private static readonly float[] pitchSpeedLess = { 0f, 2f, 3f, 7f, 12f, 10f, 6f, 18f };

	/// <summary>
	/// The batter's edge over the pitcher in this at-bat, about -0.5..0.5; set before each pitch.
	/// </summary>
	private float fEdge;

	/// <summary>
	/// Before each pitch: clears the last result and weighs the batter against the (tired)
	/// pitcher. A user with few innings played gets a little help whether he bats or pitches.
	/// </summary>
	public void ComputeAndSetAtBatExpectedStyle(PlayerData pitcher, PlayerData batter, int inningsPlayed)
	{
		hitResult = EHitResult.None;
		contactType = EContactType.None;
		float pitch = (GetModifiedStuffRatingDueToCurrentPitcherFatigue(pitcher.StuffRating) + GetModifiedControlRatingDueToCurrentPitcherFatigue(pitcher.ControlRating)) / 2f;
		fEdge = ((batter.HittingRating + batter.PowerRating) / 2f - pitch) / 200f;
		fEdge += GameplayManager.Instance.gameStyle == EGameStyle.HitBall ? Ease(inningsPlayed) : -Ease(inningsPlayed);
	}

	/// <summary>
	/// The computer's runner on first goes, more often the faster he is.
	/// </summary>
	public bool ShouldStealInThrow()
	{
		if (AppManager.instance.isTutorials || !ShouldUserGetChoiceForSteal())
		{
			return false;
		}
		return Roll((Batter(Scoreboard.PlayerOnFirst).SpeedRating - 40) / 400f);
	}

	/// <summary>
	/// 1 to 4 percent with runners on, more with poor control.
	/// </summary>
	public bool ShouldThePitcherThrowAWildPitch(PlayerData pitcher)
	{
		int control = GetModifiedControlRatingDueToCurrentPitcherFatigue(pitcher.ControlRating);
		return AnyRunner() && Roll(0.01f + (100 - control) / 100f * 0.03f);
	}

	/// <summary>
	/// 0.5 to 2 percent with runners on, more with a weak catcher's arm.
	/// </summary>
	public bool ShouldTheCatcherAllowAPassedBall()
	{
		return AnyRunner() && Roll(0.005f + (100 - Batter(AppManager.instance.ActiveGame.PitchingTeam.RosterData.Catcher).ArmRating) / 100f * 0.015f);
	}

	/// <summary>
	/// 0.5 to 2.5 percent, more with poor control; always when forced.
	/// </summary>
	public bool ShouldBatterBeHitByAPitch(PlayerData pitcher, PlayerData batter, bool forced)
	{
		int control = GetModifiedControlRatingDueToCurrentPitcherFatigue(pitcher.ControlRating);
		return forced || Roll(0.005f + (100 - control) / 100f * 0.02f);
	}

	/// <summary>
	/// The runner on first against the catcher's and the pitcher's arms: SafeOnSteal or OutOnSteal.
	/// </summary>
	public void DetermineIfRunnerStealsSafely()
	{
		int speed = Batter(Scoreboard.PlayerOnFirst).SpeedRating;
		int catcherArm = Batter(AppManager.instance.ActiveGame.PitchingTeam.RosterData.Catcher).ArmRating;
		int pitcherArm = GetModifiedArmRatingDueToCurrentPitcherFatigue(FieldingManager.instance.Pitcher.Data.ArmRating);
		float safe = 0.6f + (speed - 50) * 0.006f - (catcherArm - 50) * 0.003f - (pitcherArm - 50) * 0.001f;
		hitResult = Roll(Mathf.Clamp(safe, 0.15f, 0.95f)) ? EHitResult.SafeOnSteal : EHitResult.OutOnSteal;
	}

	/// <summary>
	/// The pitcher's arm (a left-hander faces first) against the runner on first: SafeOnPickoff or
	/// OutOnPickoff, out 3 to 40 percent of the time.
	/// </summary>
	public void DetermineIfRunnerPickOffSafely()
	{
		PlayerData pitcher = FieldingManager.instance.Pitcher.Data;
		int arm = GetModifiedArmRatingDueToCurrentPitcherFatigue(pitcher.ArmRating);
		float caught = 0.15f + (arm - 50) * 0.002f - (Batter(Scoreboard.PlayerOnFirst).SpeedRating - 50) * 0.002f;
		if (pitcher.Handedness == EHandedness.Left)
		{
			caught += 0.05f;
		}
		hitResult = Roll(Mathf.Clamp(caught, 0.03f, 0.4f)) ? EHitResult.OutOnPickoff : EHitResult.SafeOnPickoff;
	}

	/// <summary>
	/// The lead runner (on third going home, else on second going to third) against the throw from
	/// where the ball is: SafeGoingForExtraBase or OutGoingForExtraBase.
	/// </summary>
	public void DetermineIfRunnerMakesExtraBaseSafely(int speedRating, Ball ball)
	{
		Vector3 bag = AppManager.instance.ActiveGame.ManOnBase(3) ? Vector3.zero : new Vector3(0f, 0f, 22.5f);
		Vector3 from = ball.transform.position;
		from.y = 0f;
		float safe = 0.3f + (speedRating - 50) * 0.006f + ((from - bag).magnitude - 40f) / 100f;
		hitResult = Roll(Mathf.Clamp(safe, 0.1f, 0.9f)) ? EHitResult.SafeGoingForExtraBase : EHitResult.OutGoingForExtraBase;
	}

	/// <summary>
	/// true and false pick the first and the second candidate. He bats in the current slot.
	/// </summary>
	public void ManualPutInPinchHitter(bool firstChoice)
	{
		int id = GetIDForChangeBatter(firstChoice);
		if (id == 0)
		{
			return;
		}
		TeamData team = AppManager.instance.ActiveGame.HittingTeam;
		team.BattingOrder[team.NextBatterSlot] = id;
		team.UsedSubs = With(team.UsedSubs, id);
	}

	/// <summary>
	/// The new pitcher comes in rested; he and the one he replaces are marked used.
	/// </summary>
	public void ManualPutInNewPitcher(bool firstChoice)
	{
		int id = GetIDForChangePitcher(firstChoice);
		if (id == 0)
		{
			return;
		}
		TeamData team = AppManager.instance.ActiveGame.PitchingTeam;
		team.UsedPitchers = With(With(team.UsedPitchers, team.Pitcher), id);
		team.Pitcher = id;
		team.CurrentPitcherVitality = AppManager.instance.GetVitality(id);
		team.CurrentPitcherInningsPitched = 0;
	}

	/// <summary>
	/// The batting team's substitutes not in the lineup and not used yet. 0 when there is no candidate.
	/// </summary>
	public int GetIDForChangeBatter(bool firstChoice)
	{
		TeamData team = AppManager.instance.ActiveGame.HittingTeam;
		RosterData roster = team.RosterData;
		return Candidate(new int[] { roster.Sub1, roster.Sub2, roster.Sub3 }, team.BattingOrder, team.UsedSubs, firstChoice);
	}

	/// <summary>
	/// The pitching team's relievers, then its starters, other than the pitcher and not used yet.
	/// </summary>
	public int GetIDForChangePitcher(bool firstChoice)
	{
		TeamData team = AppManager.instance.ActiveGame.PitchingTeam;
		List<int> staff = new List<int>(team.RosterData.Relievers);
		staff.AddRange(team.RosterData.Starters);
		return Candidate(staff.ToArray(), new int[] { team.Pitcher }, team.UsedPitchers, firstChoice);
	}

	/// <summary>
	/// In miles per hour: a fastball is 85 + armRating (armRating 0..10), other pitches slower.
	/// </summary>
	public float CalculatePitchSpeedForPitchTypeAndArmRating(EPitchType pitchType, int armRating)
	{
		return 85f + armRating - pitchSpeedLess[(int)pitchType];
	}

	public int GetModifiedArmRatingDueToCurrentPitcherFatigue(int rating)
	{
		return Tired(rating, 0.8f);
	}

	public int GetModifiedStuffRatingDueToCurrentPitcherFatigue(int rating)
	{
		return Tired(rating, 0.7f);
	}

	public int GetModifiedControlRatingDueToCurrentPitcherFatigue(int rating)
	{
		return Tired(rating, 0.6f);
	}

	public void CreditTeamPitcherWithInningPitchedForFatigueComputation()
	{
		AppManager.instance.ActiveGame.PitchingTeam.CurrentPitcherInningsPitched++;
	}

	/// <summary>
	/// true while the at-bat goes on: a ball, a strike, a foul or nothing yet.
	/// </summary>
	public bool IsHitResult()
	{
		return hitResult == EHitResult.None || hitResult == EHitResult.Ball || hitResult == EHitResult.Strike || hitResult == EHitResult.Foul;
	}

	/// <summary>
	/// A base hit: single, double or home run.
	/// </summary>
	public bool IsGoodHitResult()
	{
		return hitResult == EHitResult.Single || hitResult == EHitResult.Double || hitResult == EHitResult.HomeRun;
	}

	/// <summary>
	/// The swing reaches the bat Batter.SwingTime after now. It meets the ball when the ball is then
	/// within SwingWindow units of the bat along the pitch (BuntWindow on a bunt) and passes the
	/// bat at its height. hitTime is the ball's flight time when it reaches the bat (so minus
	/// Ball.CurrentTime() it is the seconds left), hitPosition the ball there. On time gives 45; a
	/// swing early by the whole window pulls to 100, late by it pushes to -10 (a bunt 5..85).
	/// </summary>
	public bool CalculateBatBallCollision(Ball ball, Transform bat, ref float hitTime, ref float hitAngle, ref Vector3 hitPosition, ref Vector3 hitDirection)
	{
		if (ball.HasBeenCaught() || ball.Trajectory == null || ball.CurrentTime() >= ball.Duration)
		{
			return false;
		}
		Vector3 toMound = ball.Trajectory[0] - bat.position;
		toMound.y = 0f;
		toMound = toMound.normalized;
		bool bunt = GameplayManager.Instance != null && GameplayManager.Instance.IsBunting;
		float window = bunt ? BuntWindow : SwingWindow;
		float early = Along(ball.GetPosAfterTime(global::Batter.SwingTime) - bat.position, toMound);
		if (Math.Abs(early) > window)
		{
			return false;
		}
		float t = 0f;
		while (t < 1f && Along(ball.GetPosAfterTime(t) - bat.position, toMound) > 0f)
		{
			t += 0.005f;
		}
		Vector3 contact = ball.GetPosAfterTime(t);
		Vector3 off = contact - bat.position;
		Vector3 across = off - toMound * Along(off, toMound);
		across.y = 0f;
		if (Math.Abs(off.y) > 0.5f || across.magnitude > 0.45f)
		{
			return false;
		}
		hitTime = ball.CurrentTime() + t;
		hitPosition = contact;
		hitAngle = 45f + early / window * (bunt ? 40f : 55f);
		hitDirection = AtAngle(hitAngle, 1f);
		return true;
	}

	/// <summary>
	/// x and y are the contact spot on the 0..4 target grid. false turns the touch into a miss.
	/// Contact is likelier for a good hitter against poor stuff near the middle of the zone; good
	/// contact also needs power and timing. Sets contactType. The tutorial always hits well.
	/// </summary>
	public bool DetrmineContactType(float x, float y, float hitAngle, PlayerData pitcher, PlayerData batter)
	{
		if (AppManager.instance.isTutorials)
		{
			contactType = EContactType.GoodContact;
			return true;
		}
		int pitch = (int)FieldingManager.instance.Pitcher.currentPitch;
		PitchTypeDataList pitches = AppManager.instance.StorageManager.PitchTypeDataList;
		int stuff = GetModifiedStuffRatingDueToCurrentPitcherFatigue(pitcher.StuffRating);
		float off = (float)Math.Sqrt((x - 2f) * (x - 2f) + (y - 2f) * (y - 2f));
		float contact = 0.85f + (batter.HittingRating - stuff) / 250f + pitches.GetStrikeContact(pitch) + fEdge * 0.5f - off * 0.12f;
		if (GameplayManager.Instance != null && GameplayManager.Instance.IsBunting)
		{
			contact += 0.1f;
		}
		if (!Roll(contact))
		{
			contactType = EContactType.None;
			return false;
		}
		float good = 0.5f + ((batter.HittingRating + batter.PowerRating) / 2f - stuff) / 200f + pitches.GetHitGood(pitch) + fEdge * 0.5f
			- off * 0.12f - Math.Abs(hitAngle - 45f) / 45f * 0.25f;
		contactType = Roll(good) ? EContactType.GoodContact : EContactType.WeakContact;
		return true;
	}

	/// <summary>
	/// Foul outside 0..90. A bunt is mostly a roller (a sacrifice), sometimes a single, foul or pop.
	/// Otherwise a weighted draw: good contact favours hits (home runs with power, singles with
	/// hitting) against the pitcher's stuff, weak contact gives mostly outs and fouls. Fly and
	/// ground outs take the kind that fits the runners.
	/// </summary>
	public void DetermineHitResult(PlayerData pitcher, PlayerData batter, float hitAngle, int inningsPlayed)
	{
		if (hitAngle < 0f || hitAngle > 90f)
		{
			hitResult = EHitResult.Foul;
			return;
		}
		if (GameplayManager.Instance.IsBunting)
		{
			float r = Random.Range(0f, 1f);
			float single = 0.05f + batter.SpeedRating / 500f;
			hitResult = r < 0.15f ? EHitResult.Foul : r < 0.25f ? EHitResult.BuntPopout : r < 0.25f + single ? EHitResult.Single : GroundOut();
			return;
		}
		int stuff = GetModifiedStuffRatingDueToCurrentPitcherFatigue(pitcher.StuffRating);
		float hits = 1f + ((batter.HittingRating + batter.PowerRating) / 2f - stuff) / 100f + Ease(inningsPlayed) * 2f
			+ AppManager.instance.StorageManager.PitchTypeDataList.GetHitGood((int)FieldingManager.instance.Pitcher.currentPitch) * 3f;
		hits = Mathf.Clamp(hits, 0.4f, 2f);
		EHitResult[] results = { EHitResult.HomeRun, EHitResult.Double, EHitResult.Single, EHitResult.ErrorOneBaseOnFlyBall, EHitResult.ErrorOneBaseOnGrounderField,
			EHitResult.FlyOut, EHitResult.Lineout, EHitResult.Popout, EHitResult.GroundOutRunnersAdvance, EHitResult.Foul };
		float[] weights;
		if (contactType == EContactType.GoodContact)
		{
			weights = new float[] { (2f + batter.PowerRating * 0.12f) * hits, (6f + (batter.HittingRating + batter.PowerRating) * 0.04f) * hits,
				(14f + batter.HittingRating * 0.12f) * hits, 1.5f, 1.5f, 14f, 6f, 5f, 20f, 0f };
		}
		else
		{
			weights = new float[] { 0f, 1f * hits, (8f + batter.HittingRating * 0.04f) * hits, 0.5f, 1.5f, 8f, 3f, 14f, 30f, 12f };
		}
		float total = 0f;
		foreach (float w in weights)
		{
			total += w;
		}
		float pick = Random.Range(0f, total);
		int i = 0;
		while (i < weights.Length - 1 && pick >= weights[i])
		{
			pick -= weights[i];
			i++;
		}
		hitResult = results[i];
		if (hitResult == EHitResult.GroundOutRunnersAdvance)
		{
			hitResult = GroundOut();
		}
		else if (hitResult == EHitResult.FlyOut && AppManager.instance.ActiveGame.ManOnBase(3) && Scoreboard.Outs < 2)
		{
			hitResult = EHitResult.FlyOutRunnerOnThirdTags;
		}
	}

	/// <summary>
	/// The computer batter swings at most strikes (more with two strikes) and chases some balls.
	/// </summary>
	public bool ShouldSwingInThrow(PlayerData pitcher, PlayerData batter)
	{
		int pitch = (int)FieldingManager.instance.Pitcher.currentPitch;
		PitchTypeDataList pitches = AppManager.instance.StorageManager.PitchTypeDataList;
		float twoStrikes = Scoreboard.Strikes == 2 ? 0.2f : 0f;
		if (FieldingManager.instance.Pitcher.IsStrike())
		{
			return Roll(0.6f + batter.HittingRating / 500f + pitches.GetStrikeSwing(pitch) + twoStrikes);
		}
		return Roll(0.3f - batter.HittingRating / 500f + pitches.GetBllNotSwing(pitch) + twoStrikes / 2f);
	}

	/// <summary>
	/// A weak hitter may bunt when a bunt is on (runners on, fewer than two outs).
	/// </summary>
	public bool ShouldBuntingInThorw(PlayerData pitcher, PlayerData batter)
	{
		return ShouldUserGetChoiceForBunt() && Roll((60 - batter.PowerRating) / 300f);
	}

	/// <summary>
	/// Whether the computer batter's swing at a strike meets the ball.
	/// </summary>
	public bool ShouldDidHitInThrow(PlayerData pitcher, PlayerData batter)
	{
		int stuff = GetModifiedStuffRatingDueToCurrentPitcherFatigue(pitcher.StuffRating);
		float strikeContact = AppManager.instance.StorageManager.PitchTypeDataList.GetStrikeContact((int)FieldingManager.instance.Pitcher.currentPitch);
		return Roll(0.6f + (batter.HittingRating - stuff) / 250f + strikeContact + fEdge * 0.5f);
	}

	/// <summary>
	/// A bunt is on with a runner on and fewer than two outs.
	/// </summary>
	public bool ShouldUserGetChoiceForBunt()
	{
		return Scoreboard.Outs < 2 && AnyRunner();
	}

	/// <summary>
	/// A steal is on with a runner on first and second base empty.
	/// </summary>
	public bool ShouldUserGetChoiceForSteal()
	{
		return AppManager.instance.ActiveGame.ManOnBase(1) && !AppManager.instance.ActiveGame.ManOnBase(2);
	}

	/// <summary>
	/// Launches the ball from hitPosition on a flight that ends where hitResult says, at the ground
	/// (y 0.05): HomeRun over the fence (above 5 there) to 8..25 beyond it; Double 4..10 short of
	/// the fence, rolling on into it; Single a liner 48..58 out; FlyOut, FlyOutRunnerOnThirdTags and
	/// ErrorOneBaseOnFlyBall high to the outfielder nearest the angle, Popout high to the nearest
	/// infielder, BuntPopout a short pop to the nearest of P, C, 1B, 3B, each within reach of a slow
	/// fielder before it comes down; Lineout a liner through the nearest infielder 1.3 high; ground
	/// outs and ErrorOneBaseOnGrounderField a grounder that lands short of the nearest infielder (or
	/// the pitcher) and rolls at him; a fair bunt a slow roller; Foul (an angle inside 0..90 is moved
	/// outside) a pop or a roller in foul ground; HitByPitch a dribble along hitDirection. Sets
	/// fFinalHitAngleUsed from the landing spot.
	/// </summary>
	public void DetermineHitBallPhysicsFromHitResultThenLaunchBall(Vector3 hitPosition, Vector3 hitDirection, float hitAngle, out Vector3 rotationAxis, out float rotationSpeed)
	{
		Vector3 start = hitPosition;
		float a = hitAngle;
		Vector3 land;
		float height = 0f;
		float time = 0f;
		Vector3 velocity;
		bool bunt = GameplayManager.Instance.IsBunting;
		int fielder;
		switch (hitResult)
		{
			case EHitResult.HomeRun:
				land = AtAngle(a, Wall(a) + Random.Range(8f, 25f));
				height = Random.Range(18f, 28f);
				break;
			case EHitResult.Double:
				land = AtAngle(a, Wall(a) - Random.Range(4f, 10f));
				height = Random.Range(6f, 14f);
				break;
			case EHitResult.FlyOut:
			case EHitResult.FlyOutRunnerOnThirdTags:
			case EHitResult.ErrorOneBaseOnFlyBall:
				fielder = NearestByAngle(a, 6, 8);
				height = Random.Range(12f, 22f);
				land = WithinReach(fielder, AtAngle(a, Flat(FielderAt(fielder)).magnitude + Random.Range(-8f, 8f)), start, height);
				break;
			case EHitResult.Popout:
				fielder = NearestByAngle(a, 2, 5);
				height = Random.Range(15f, 25f);
				land = WithinReach(fielder, FielderAt(fielder) + new Vector3(Random.Range(-4f, 4f), 0f, Random.Range(-4f, 4f)), start, height);
				break;
			case EHitResult.BuntPopout:
				land = AtAngle(a, Random.Range(4f, 8f));
				height = Random.Range(3f, 6f);
				fielder = 0;
				foreach (int i in new int[] { 1, 2, 4 })
				{
					if ((FielderAt(i) - land).magnitude < (FielderAt(fielder) - land).magnitude)
					{
						fielder = i;
					}
				}
				land = WithinReach(fielder, land, start, height);
				break;
			case EHitResult.Lineout:
				// Straight through the fielder's glove, then down a little behind him.
				Vector3 glove = FielderAt(NearestByAngle(a, 2, 5)) + Vector3.up * 1.3f;
				float toGlove = Flat(glove - start).magnitude / Random.Range(28f, 34f);
				velocity = (glove - start) / toGlove + Vector3.up * (-Physics.gravity.y * 0.5f * toGlove);
				time = (velocity.y + (float)Math.Sqrt(velocity.y * velocity.y - 2f * Physics.gravity.y * (start.y - 0.05f))) / -Physics.gravity.y;
				land = start + velocity * time + Vector3.up * (Physics.gravity.y * 0.5f * time * time);
				break;
			case EHitResult.GroundOutPossibleDP:
			case EHitResult.GroundOutPossibleFieldersChoice:
			case EHitResult.GroundOutRunnersAdvance:
			case EHitResult.ErrorOneBaseOnGrounderField:
				if (bunt)
				{
					land = AtAngle(Mathf.Clamp(a, 10f, 80f), 3f);
					time = Flat(land - start).magnitude / 7f;
				}
				else
				{
					land = start + Flat(FielderAt(NearestByAngle(a, 0, 5)) - start) * 0.45f;
					time = Flat(land - start).magnitude / Random.Range(18f, 26f);
				}
				break;
			case EHitResult.Foul:
				if (a >= 0f && a <= 90f)
				{
					a = a < 45f ? -Random.Range(3f, 20f) : 90f + Random.Range(3f, 20f);
				}
				if (Random.Range(0f, 1f) < 0.5f)
				{
					land = AtAngle(a, Random.Range(12f, 40f));
					height = Random.Range(4f, 14f);
				}
				else
				{
					land = AtAngle(a, Random.Range(4f, 10f));
					time = Flat(land - start).magnitude / 15f;
				}
				// Short of the foul walls at x and z = -12.
				land.x = Math.Max(land.x, -11f);
				land.z = Math.Max(land.z, -11f);
				break;
			case EHitResult.HitByPitch:
				land = start + Flat(hitDirection).normalized * 1.5f;
				time = 0.35f;
				break;
			default:
				if (bunt)
				{
					land = AtAngle(Mathf.Clamp(a, 10f, 80f), 3f);
					time = Flat(land - start).magnitude / 8f;
				}
				else
				{
					land = AtAngle(a, Random.Range(48f, 58f));
					height = Random.Range(2.5f, 7f);
				}
				break;
		}
		land.y = 0.05f;
		if (time <= 0f)
		{
			time = FlightTime(start, land, height);
		}
		if (hitResult == EHitResult.HomeRun)
		{
			// Raise the flight until it is well above the fence where it crosses.
			float fence = Wall(a);
			while (HeightAtDistance(start, land, time, fence) < 5f)
			{
				height += 3f;
				time = FlightTime(start, land, height);
			}
		}
		velocity = (land - start) / time + Vector3.up * (-Physics.gravity.y * 0.5f * time);

		List<Vector3> trajectory = new List<Vector3>();
		int count = Math.Max(2, (int)(time * 30f) + 1);
		for (int i = 0; i < count; i++)
		{
			float t = time * i / (count - 1);
			trajectory.Add(start + velocity * t + Vector3.up * (Physics.gravity.y * 0.5f * t * t));
		}

		fFinalHitAngleUsed = (float)(Math.Atan2(land.z, land.x) * 180.0 / Math.PI);
		fCameraRelativeHitAngle = fFinalHitAngleUsed - 45f;
		Vector3 direction = AtAngle(fFinalHitAngleUsed, 1f);
		rotationAxis = new Vector3(direction.z, 0f, -direction.x);
		rotationSpeed = 1500f;

		FieldingManager.instance.LaunchBall(trajectory, time);
	}

	/// <summary>
	/// A foul result is called foul even where it lands fair.
	/// </summary>
	public bool ShouldWeOverrideAFairLandingSpotOnAGrounder(Ball ball)
	{
		return hitResult == EHitResult.Foul;
	}

	/// <summary>
	/// A ball in play stays in play even where it lands foul; only a foul result is called foul.
	/// </summary>
	public bool ShouldWeOverrideAFoulLandingSpotOnAGrounder(Ball ball)
	{
		return hitResult != EHitResult.Foul;
	}

	private static ScoreboardData Scoreboard
	{
		get
		{
			return AppManager.instance.ActiveGame.Scoreboard;
		}
	}

	private static PlayerData Batter(int id)
	{
		return AppManager.instance.StorageManager.BatterDataList.getByID(id);
	}

	private static bool Roll(float chance)
	{
		return Random.Range(0f, 1f) < chance;
	}

	private static bool AnyRunner()
	{
		GameData game = AppManager.instance.ActiveGame;
		return game.ManOnBase(1) || game.ManOnBase(2) || game.ManOnBase(3);
	}

	/// <summary>
	/// Help for a user with few innings played: 0.15 at none, nothing from 27 on.
	/// </summary>
	private static float Ease(int inningsPlayed)
	{
		return 0.15f * Mathf.Clamp(1f - inningsPlayed / 27f, 0f, 1f);
	}

	/// <summary>
	/// The rating as it is while the pitcher has half his vitality or more, then falling to floor
	/// times it at none left. With no game (the batting challenge) he is fresh.
	/// </summary>
	private int Tired(int rating, float floor)
	{
		if (AppManager.instance.ActiveGame == null)
		{
			return rating;
		}
		TeamData team = AppManager.instance.ActiveGame.PitchingTeam;
		float left = Mathf.Clamp(team.CurrentPitcherVitality / (float)AppManager.instance.GetVitality(team.Pitcher), 0f, 1f);
		if (left >= 0.5f)
		{
			return rating;
		}
		return (int)(rating * (floor + (1f - floor) * left * 2f));
	}

	/// <summary>
	/// The first (or second) of ids that is set and in neither taken nor used; 0 when none.
	/// </summary>
	private static int Candidate(int[] ids, int[] taken, int[] used, bool firstChoice)
	{
		int skip = firstChoice ? 0 : 1;
		foreach (int id in ids)
		{
			if (id != 0 && Array.IndexOf(taken, id) < 0 && (used == null || Array.IndexOf(used, id) < 0) && skip-- == 0)
			{
				return id;
			}
		}
		return 0;
	}

	private static int[] With(int[] ids, int id)
	{
		List<int> list = ids == null ? new List<int>() : new List<int>(ids);
		if (!list.Contains(id))
		{
			list.Add(id);
		}
		return list.ToArray();
	}

	/// <summary>
	/// The ground out that fits the runners: a double play with a runner on first and fewer than
	/// two outs, a force with two outs, else the runners move up.
	/// </summary>
	private static EHitResult GroundOut()
	{
		if (!AppManager.instance.ActiveGame.ManOnBase(1))
		{
			return EHitResult.GroundOutRunnersAdvance;
		}
		return Scoreboard.Outs < 2 ? EHitResult.GroundOutPossibleDP : EHitResult.GroundOutPossibleFieldersChoice;
	}

	private static float Along(Vector3 v, Vector3 direction)
	{
		return v.x * direction.x + v.y * direction.y + v.z * direction.z;
	}

	private static Vector3 Flat(Vector3 v)
	{
		return new Vector3(v.x, 0f, v.z);
	}

	/// <summary>
	/// The ground point distance from home along the hit angle.
	/// </summary>
	private static Vector3 AtAngle(float angle, float distance)
	{
		double r = angle * Math.PI / 180.0;
		return new Vector3((float)Math.Cos(r) * distance, 0f, (float)Math.Sin(r) * distance);
	}

	/// <summary>
	/// The fence's distance from home at a fair angle.
	/// </summary>
	private static float Wall(float angle)
	{
		return 82f + 18f * (float)Math.Sin(2.0 * angle * Math.PI / 180.0);
	}

	private static Vector3 FielderAt(int index)
	{
		return Flat(FieldingManager.instance.defendingPlayers[index].transform.position);
	}

	private static int NearestByAngle(float angle, int first, int last)
	{
		int best = first;
		for (int i = first; i <= last; i++)
		{
			Vector3 p = FielderAt(i);
			Vector3 b = FielderAt(best);
			if (Math.Abs(Math.Atan2(p.z, p.x) * 180.0 / Math.PI - angle) < Math.Abs(Math.Atan2(b.z, b.x) * 180.0 / Math.PI - angle))
			{
				best = i;
			}
		}
		return best;
	}

	/// <summary>
	/// spot moved toward the fielder until the slowest fielder gets there, with time to spare,
	/// before a ball from start with this apex height comes down.
	/// </summary>
	private static Vector3 WithinReach(int fielder, Vector3 spot, Vector3 start, float height)
	{
		Vector3 from = FielderAt(fielder);
		float reach = Math.Max(0.5f, SlowestFielderSpeed * (FlightTime(start, spot, height) - 1f) * 0.7f);
		Vector3 off = Flat(spot - from);
		return off.magnitude <= reach ? from + off : from + off.normalized * reach;
	}

	/// <summary>
	/// Time to fly from start to land rising height above the higher of the two.
	/// </summary>
	private static float FlightTime(Vector3 start, Vector3 land, float height)
	{
		float g = -Physics.gravity.y;
		float top = Math.Max(start.y, land.y) + height;
		return (float)(Math.Sqrt(2f * (top - start.y) / g) + Math.Sqrt(2f * (top - land.y) / g));
	}

	/// <summary>
	/// The height of the flight from start to land in time when it is distance from home.
	/// </summary>
	private static float HeightAtDistance(Vector3 start, Vector3 land, float time, float distance)
	{
		float s = Mathf.Clamp((distance - Flat(start).magnitude) / (Flat(land).magnitude - Flat(start).magnitude), 0f, 1f);
		float t = s * time;
		float vy = (land.y - start.y) / time - Physics.gravity.y * 0.5f * time;
		return start.y + vy * t + Physics.gravity.y * 0.5f * t * t;
	}

	public void ForceHitResultToFoul()
	{
		hitResult = EHitResult.Foul;
	}

	public void ForceHitResultToHitByPitch()
	{
		hitResult = EHitResult.HitByPitch;
	}
}
