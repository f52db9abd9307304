using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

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
	/// The windup in seconds of game time, from StartThrowPitch to the release.
	/// </summary>
	private const float WindupTime = 0.8f;

	/// <summary>
	/// The computer's pitch type and target: a pitch from Data.PitchTypes, a strike more often with
	/// better control (and with three balls, and against a user with few innings played), else a
	/// spot just off the zone. The tutorial throws a fastball down the middle.
	/// </summary>
	public void determinePitchTypeAndTarget(int inningsPlayed)
	{
		if (AppManager.instance.isTutorials)
		{
			currentPitch = EPitchType.Fastball;
			fHorizontalTarget = 2f;
			fVerticalTarget = 2f;
			return;
		}
		EPitchType[] types = Data.PitchTypes;
		currentPitch = types.Length == 0 ? EPitchType.Fastball : types[Random.Range(0, types.Length)];

		int control = BaseballSim.instance.GetModifiedControlRatingDueToCurrentPitcherFatigue(Data.ControlRating);
		float strike = 0.45f + control / 250f + 0.15f * Mathf.Clamp(1f - inningsPlayed / 27f, 0f, 1f);
		if (AppManager.instance.ActiveGame != null && AppManager.instance.ActiveGame.Scoreboard.Balls == 3)
		{
			strike += 0.15f;
		}
		if (Random.Range(0f, 1f) < strike)
		{
			fHorizontalTarget = Random.Range(0.6f, 3.4f);
			fVerticalTarget = Random.Range(0.6f, 3.0f);
			return;
		}
		float off = Random.Range(0f, 1f) < 0.5f ? Random.Range(0f, 0.4f) : Random.Range(3.6f, 4f);
		if (Random.Range(0f, 1f) < 0.5f)
		{
			fHorizontalTarget = off;
			fVerticalTarget = Random.Range(0f, 4f);
		}
		else
		{
			fHorizontalTarget = Random.Range(0f, 4f);
			fVerticalTarget = off;
		}
	}

	/// <summary>
	/// The user's pitch: iPitch is the chosen EPitchType and the targets are where the UI aimed,
	/// moved off by the pitch meter's offset (0 perfect, 1 far off: up to about 1.5 cells, a little
	/// more with poor control). A pitch that is to hit the batter keeps its hit-by-pitch target.
	/// </summary>
	public void determinePitchTypeAndTargetInThrow(float throwOffset)
	{
		currentPitch = (EPitchType)iPitch;
		int control = BaseballSim.instance.GetModifiedControlRatingDueToCurrentPitcherFatigue(Data.ControlRating);
		float miss = Math.Abs(throwOffset) * 1.5f * (1.2f - control / 250f);
		fHorizontalTarget = Mathf.Clamp(fHorizontalTarget + Random.Range(-miss, miss), 0f, 4f);
		fVerticalTarget = Mathf.Clamp(fVerticalTarget + Random.Range(-miss, miss), 0f, 4f);
		if (GameplayManager.Instance.isHitByPitch)
		{
			OverridePitchTypeAndTargetForHitByPitch(FieldingManager.instance.Batter);
		}
	}

	/// <summary>
	/// A fastball aimed off the zone at the batter's side (horizontal -1.5).
	/// </summary>
	public void OverridePitchTypeAndTargetForHitByPitch(Batter batter)
	{
		currentPitch = EPitchType.Fastball;
		fHorizontalTarget = -1.5f;
		fVerticalTarget = Random.Range(1.5f, 3f);
	}

	/// <summary>
	/// A little in front of the mound and up, moved 0.2 to the side of the throwing arm.
	/// </summary>
	public Vector3 GetReleasePosition()
	{
		float hand = Handedness == EHandedness.Left ? -1f : 1f;
		// The pitcher's right as he faces home points toward third base.
		Vector3 right = new Vector3(-0.7071f, 0f, 0.7071f);
		return transform.position + new Vector3(-0.6f, 1.8f, -0.6f) + right * (0.2f * hand);
	}

	/// <summary>
	/// How much the pitch breaks, from the stuff rating (about 0.6 to 1.4), negative for a
	/// left-hander so the break goes to his arm side.
	/// </summary>
	public float GetCurveMultiplier()
	{
		int stuff = BaseballSim.instance.GetModifiedStuffRatingDueToCurrentPitcherFatigue(Data.StuffRating);
		float hand = Handedness == EHandedness.Left ? -1f : 1f;
		return hand * (0.6f + stuff / 125f);
	}

	/// <summary>
	/// Starts the throw; onRelease is called when the ball leaves the hand.
	/// </summary>
	public void StartThrowPitch(Action onRelease)
	{
		StartCoroutine(Windup(onRelease));
	}

	private IEnumerator Windup(Action onRelease)
	{
		float release = Time.time + WindupTime;
		while (Time.time < release)
		{
			yield return null;
		}
		onRelease();
	}

	/// <summary>
	/// Lets go of the ball. LaunchBall has already taken it from the hand, so this only frees a
	/// ball the pitcher still holds.
	/// </summary>
	public void ReleaseBall()
	{
		FieldingManager.instance.Ball.Release();
	}

	/// <summary>
	/// Horizontal inside 0.5..3.5 and vertical inside 0.5..3.0 (above it the batter backs away).
	/// </summary>
	public bool IsStrike()
	{
		return fHorizontalTarget >= 0.5f && fHorizontalTarget <= 3.5f && fVerticalTarget >= 0.5f && fVerticalTarget <= 3.0f;
	}
}
