using System;
using UnityEngine;

/// <summary>
/// The pitcher on the mound. The pitch target is a spot on TargetBox's 0..4 grid.
/// </summary>
public class Pitcher : Player
{
	public PlayerData Data;

	public EPitchType currentPitch;

	/// <summary>
	/// The pitch type id the pitch meter times; a PitchTypeData id like currentPitch.
	/// </summary>
	public int iPitch;

	public float fHorizontalTarget;

	public float fVerticalTarget;

	public EHandedness Handedness
	{
		get
		{
			return Data.Handedness;
		}
	}

	/// <summary>
	/// The computer's pitch type and target.
	/// </summary>
	public void determinePitchTypeAndTarget(int inningsPlayed)
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// The user's pitch, moved off its target by the pitch meter's offset.
	/// </summary>
	public void determinePitchTypeAndTargetInThrow(float throwOffset)
	{
		throw new NotImplementedException("later issue");
	}

	public void OverridePitchTypeAndTargetForHitByPitch(Batter batter)
	{
		throw new NotImplementedException("later issue");
	}

	public Vector3 GetReleasePosition()
	{
		throw new NotImplementedException("later issue");
	}

	public float GetCurveMultiplier()
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// Starts the throw; onRelease is called when the ball leaves the hand.
	/// </summary>
	public void StartThrowPitch(Action onRelease)
	{
		throw new NotImplementedException("later issue");
	}

	public void ReleaseBall()
	{
		throw new NotImplementedException("later issue");
	}

	public bool IsStrike()
	{
		throw new NotImplementedException("later issue");
	}
}
