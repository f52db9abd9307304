using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pitch and flight paths: the points of a pitch from release to target, its spin, and where a
/// ball in flight meets the ground.
/// </summary>
public static class TrajectoryManager
{
	public class PitchData
	{
		public string name;

		public EPitchStyle pitchStyle;

		public PitchData(string name, EPitchStyle pitchStyle)
		{
			this.name = name;
			this.pitchStyle = pitchStyle;
		}
	}

	/// <summary>
	/// Indexed by (int)EPitchType.
	/// </summary>
	public static PitchData[] pitchData = new PitchData[]
	{
		new PitchData("Fastball", EPitchStyle.FastMovement),
		new PitchData("Sinker", EPitchStyle.FastMovement),
		new PitchData("Cutter", EPitchStyle.FastMovement),
		new PitchData("Slider", EPitchStyle.BreakingMovement),
		new PitchData("Curveball", EPitchStyle.BreakingMovement),
		new PitchData("Changeup", EPitchStyle.BreakingMovement),
		new PitchData("Splitter", EPitchStyle.BreakingMovement),
		new PitchData("Knuckleball", EPitchStyle.BreakingMovement)
	};

	/// <summary>
	/// Fills trajectory with the points from release to target.
	/// </summary>
	public static void CalculateTrajectory(List<Vector3> trajectory, Vector3 releasePosition, Vector3 targetPosition, EPitchType pitchType, float curveMultiplier, float speed)
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// Same, and gives the flight time in time.
	/// </summary>
	public static void CalculateTrajectory(List<Vector3> trajectory, ref float time, Vector3 releasePosition, Vector3 targetPosition, EPitchType pitchType, float curveMultiplier, float speed)
	{
		throw new NotImplementedException("later issue");
	}

	public static void GetSpinAngularVelocityForPitch(EPitchType pitchType, float speed, EHandedness handedness, out Vector3 rotationAxis, out float rotationSpeed)
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// Where a ball at position with velocity comes down to groundLevel under gravity alone.
	/// </summary>
	public static Vector3 CalculateLandingPoint(Vector3 position, Vector3 velocity, float groundLevel)
	{
		float g = -Physics.gravity.y;
		float t = (velocity.y + (float)Math.Sqrt(velocity.y * velocity.y + 2f * g * (position.y - groundLevel))) / g;
		return new Vector3(position.x + velocity.x * t, groundLevel, position.z + velocity.z * t);
	}

	public static Vector3 CalculateLandingPoint(Vector3 position, Vector3 velocity)
	{
		return CalculateLandingPoint(position, velocity, 0f);
	}
}
