using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the players on the field: the pitcher, the batter, the fielders and the runners. The
/// fielders report the play through GameplayManager's fielding fields (bBallFieldedOrCaught,
/// iFieldingPlayerWithBall, bBallErrored).
/// </summary>
public class FieldingManager : MonoInstance<FieldingManager>
{
	/// <summary>
	/// Turns the ball after a fair-wall bounce on a Double.
	/// </summary>
	public static Quaternion angleDouble;

	public Pitcher Pitcher;

	public Batter Batter;

	public Ball Ball;

	public Fielder[] defendingPlayers;

	public GameObject hitEffect;

	public void Reset(EGameStyle gameStyle)
	{
		throw new NotImplementedException("later issue");
	}

	public void LaunchBall(List<Vector3> trajectory, float flightDuration)
	{
		Ball.Launch(trajectory, flightDuration);
	}

	/// <summary>
	/// The wall spot along the hit angle, with the wall's height in y.
	/// </summary>
	public Vector3 GetWallPosAndHeight(float hitAngle)
	{
		throw new NotImplementedException("later issue");
	}

	public void StartFieldersAtBeginningOfSteal()
	{
		throw new NotImplementedException("later issue");
	}

	public void StartFieldersAfterBallHit()
	{
		throw new NotImplementedException("later issue");
	}

	public void StartBaserunnersAfterBallHit()
	{
		throw new NotImplementedException("later issue");
	}

	public void StartBaserunnersAfterWalk(bool hitByPitch, float delay)
	{
		throw new NotImplementedException("later issue");
	}

	public void StartBaserunnersOnWildPitchOrPassedBall()
	{
		throw new NotImplementedException("later issue");
	}

	public void StartBaserunnerGoingForExtraBase(int basesGainedBefore, bool safe)
	{
		throw new NotImplementedException("later issue");
	}

	public void StartFieldersAndHaveFielderThrowBallOnExtraBaseAttempt(int fielder, float delay, int basesGainedBefore)
	{
		throw new NotImplementedException("later issue");
	}

	public void StartPickOff(bool safe)
	{
		throw new NotImplementedException("later issue");
	}

	public void StopAllFieldersImmediately()
	{
		throw new NotImplementedException("later issue");
	}

	public void LetRunnersKnowThatHitBallWasCaughtOnTheFly()
	{
		throw new NotImplementedException("later issue");
	}

	public void LetRunnersKnowThatHitBallLanded()
	{
		throw new NotImplementedException("later issue");
	}
}
