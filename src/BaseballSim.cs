using System;
using UnityEngine;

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

	public void ComputeAndSetAtBatExpectedStyle(PlayerData pitcher, PlayerData batter, int inningsPlayed)
	{
		throw new NotImplementedException("later issue");
	}

	public bool ShouldStealInThrow()
	{
		throw new NotImplementedException("later issue");
	}

	public bool ShouldThePitcherThrowAWildPitch(PlayerData pitcher)
	{
		throw new NotImplementedException("later issue");
	}

	public bool ShouldTheCatcherAllowAPassedBall()
	{
		throw new NotImplementedException("later issue");
	}

	public bool ShouldBatterBeHitByAPitch(PlayerData pitcher, PlayerData batter, bool forced)
	{
		throw new NotImplementedException("later issue");
	}

	public void DetermineIfRunnerStealsSafely()
	{
		throw new NotImplementedException("later issue");
	}

	public void DetermineIfRunnerPickOffSafely()
	{
		throw new NotImplementedException("later issue");
	}

	public void DetermineIfRunnerMakesExtraBaseSafely(int speedRating, Ball ball)
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// true and false pick the first and the second candidate.
	/// </summary>
	public void ManualPutInPinchHitter(bool firstChoice)
	{
		throw new NotImplementedException("later issue");
	}

	public void ManualPutInNewPitcher(bool firstChoice)
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// 0 when there is no candidate.
	/// </summary>
	public int GetIDForChangeBatter(bool firstChoice)
	{
		throw new NotImplementedException("later issue");
	}

	public int GetIDForChangePitcher(bool firstChoice)
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// In miles per hour.
	/// </summary>
	public float CalculatePitchSpeedForPitchTypeAndArmRating(EPitchType pitchType, int armRating)
	{
		throw new NotImplementedException("later issue");
	}

	public int GetModifiedArmRatingDueToCurrentPitcherFatigue(int rating)
	{
		throw new NotImplementedException("later issue");
	}

	public int GetModifiedStuffRatingDueToCurrentPitcherFatigue(int rating)
	{
		throw new NotImplementedException("later issue");
	}

	public int GetModifiedControlRatingDueToCurrentPitcherFatigue(int rating)
	{
		throw new NotImplementedException("later issue");
	}

	public void CreditTeamPitcherWithInningPitchedForFatigueComputation()
	{
		throw new NotImplementedException("later issue");
	}

	public bool IsHitResult()
	{
		throw new NotImplementedException("later issue");
	}

	public bool IsGoodHitResult()
	{
		throw new NotImplementedException("later issue");
	}

	public bool CalculateBatBallCollision(Ball ball, Transform bat, ref float hitTime, ref float hitAngle, ref Vector3 hitPosition, ref Vector3 hitDirection)
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// x and y are the contact spot on the 0..4 target grid. false turns the touch into a miss.
	/// </summary>
	public bool DetrmineContactType(float x, float y, float hitAngle, PlayerData pitcher, PlayerData batter)
	{
		throw new NotImplementedException("later issue");
	}

	public void DetermineHitResult(PlayerData pitcher, PlayerData batter, float hitAngle, int inningsPlayed)
	{
		throw new NotImplementedException("later issue");
	}

	public bool ShouldSwingInThrow(PlayerData pitcher, PlayerData batter)
	{
		throw new NotImplementedException("later issue");
	}

	public bool ShouldBuntingInThorw(PlayerData pitcher, PlayerData batter)
	{
		throw new NotImplementedException("later issue");
	}

	public bool ShouldDidHitInThrow(PlayerData pitcher, PlayerData batter)
	{
		throw new NotImplementedException("later issue");
	}

	public bool ShouldUserGetChoiceForBunt()
	{
		throw new NotImplementedException("later issue");
	}

	public bool ShouldUserGetChoiceForSteal()
	{
		throw new NotImplementedException("later issue");
	}

	public void DetermineHitBallPhysicsFromHitResultThenLaunchBall(Vector3 hitPosition, Vector3 hitDirection, float hitAngle, out Vector3 rotationAxis, out float rotationSpeed)
	{
		throw new NotImplementedException("later issue");
	}

	public bool ShouldWeOverrideAFairLandingSpotOnAGrounder(Ball ball)
	{
		throw new NotImplementedException("later issue");
	}

	public bool ShouldWeOverrideAFoulLandingSpotOnAGrounder(Ball ball)
	{
		throw new NotImplementedException("later issue");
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
