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
	/// Sideways and extra downward pull of each pitch type in units/s², indexed by (int)EPitchType.
	/// Sideways is toward the pitcher's arm side; curveMultiplier scales both and its sign is the hand.
	/// </summary>
	private static readonly float[] sideBreak = { 0f, 4f, -4f, -8f, -5f, 4f, 0f, 0f };
	private static readonly float[] dropBreak = { -3f, 4f, 1f, 3f, 8f, 4f, 6f, 1f };

	/// <summary>
	/// Fills trajectory with the points from release to target.
	/// </summary>
	public static void CalculateTrajectory(List<Vector3> trajectory, Vector3 releasePosition, Vector3 targetPosition, EPitchType pitchType, float curveMultiplier, float speed)
	{
		float time = 0f;
		CalculateTrajectory(trajectory, ref time, releasePosition, targetPosition, pitchType, curveMultiplier, speed);
	}

	/// <summary>
	/// Same, and gives the flight time in time. The points are evenly spaced in time along the line
	/// from release to target, bowed by gravity and the pitch's break: a steady pull bows the path
	/// by pull·t·(T-t)/2, so the pitch still ends on the target. A knuckleball also wobbles.
	/// </summary>
	public static void CalculateTrajectory(List<Vector3> trajectory, ref float time, Vector3 releasePosition, Vector3 targetPosition, EPitchType pitchType, float curveMultiplier, float speed)
	{
		Vector3 line = targetPosition - releasePosition;
		time = line.magnitude / speed;
		// The pitcher's right, level with the ground, as he faces the target.
		Vector3 right = new Vector3(line.z, 0f, -line.x).normalized;
		float side = sideBreak[(int)pitchType] * curveMultiplier;
		float up = -Physics.gravity.y + dropBreak[(int)pitchType] * Math.Abs(curveMultiplier);
		int count = 31;
		trajectory.Clear();
		for (int i = 0; i < count; i++)
		{
			float s = i / (float)(count - 1);
			float t = s * time;
			float bow = 0.5f * t * (time - t);
			Vector3 p = releasePosition + line * s + Vector3.up * (up * bow) + right * (side * bow);
			if (pitchType == EPitchType.Knuckleball)
			{
				p += right * (0.08f * curveMultiplier * (float)Math.Sin(3.0 * Math.PI * s));
			}
			trajectory.Add(p);
		}
	}

	/// <summary>
	/// Spin axis and speed in degrees per second: backspin on fast pitches, topspin on a curve, a
	/// tilted axis on sliders and cutters, hardly any spin on a knuckleball.
	/// </summary>
	public static void GetSpinAngularVelocityForPitch(EPitchType pitchType, float speed, EHandedness handedness, out Vector3 rotationAxis, out float rotationSpeed)
	{
		// Level and across the line from the mound to home.
		Vector3 across = new Vector3(1f, 0f, -1f).normalized;
		switch (pitchType)
		{
			case EPitchType.Curveball:
				rotationAxis = across * -1f;
				break;
			case EPitchType.Slider:
			case EPitchType.Cutter:
				rotationAxis = (Vector3.up * (handedness == EHandedness.Left ? -1f : 1f) + across).normalized;
				break;
			default:
				rotationAxis = across;
				break;
		}
		rotationSpeed = pitchType == EPitchType.Knuckleball ? 30f : speed * 100f;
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
