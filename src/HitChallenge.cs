using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// The batting challenge scene: the computer pitches to the user's lineup, one pitch to each batter
/// in turn, and a tap swings. The ball leaves the bat by physics alone (no hit result). A home run
/// scores and keeps the streak going; anything else is an out and ends the streak. Three outs end
/// the challenge; the best score is kept in myTeamData.ChallengeRecrod.
/// </summary>
public class HitChallenge : MonoInstance<HitChallenge>
{
	/// <summary>
	/// Whether the current hit is a home run: set from its path when it leaves the bat, so Ball lets
	/// it over the fair wall.
	/// </summary>
	public bool isHomeRun;

	public UILabel labelScore;

	public UILabel labelOuts;

	public UILabel labelStreak;

	/// <summary>
	/// The end dialog's prefab, opened under popupsRoot.
	/// </summary>
	public GameObject dialogEndOfGame;

	public Transform popupsRoot;

	/// <summary>
	/// Seconds from a batter stepping in to the windup, and from the windup to the next batter.
	/// </summary>
	private const float ReadyTime = 1f;

	private const float PlayTime = 5f;

	private const int MaxOuts = 3;

	private int score;

	private int outs;

	private int streak;

	private int bestStreak;

	private int[] lineup;

	private int slot;

	/// <summary>
	/// From the windup to the end of the play; a tap swings once in that time.
	/// </summary>
	private bool pitching;

	private bool swung;

	/// <summary>
	/// The ball is on its pitch path.
	/// </summary>
	private bool onPitch;

	private bool contact;

	private float hitTime;

	private float hitAngle;

	private Vector3 hitPosition;

	private Vector3 hitDirection;

	void Start()
	{
		SettingData setting = AppManager.instance.StoreManager.settingData;
		if (!setting.FirstBatterChallengeStart)
		{
			setting.FirstBatterChallengeStart = true;
			Platform.FlurryLogEvent(Flurry.First, FlurryType.FirstBatterChallengeStart, 0);
		}
		RosterData roster = AppManager.instance.StoreManager.myTeamData.rosterData;
		lineup = new int[] { roster.Catcher, roster.FirstBase, roster.SecondBase, roster.ThirdBase, roster.Shortstop,
			roster.LeftField, roster.CenterField, roster.RightField, roster.DesignatedHitter };
		StorageManager storage = AppManager.instance.StorageManager;
		FieldingManager.instance.Pitcher.Data = storage.PitcherDataList.getByID(storage.GetRosterData(1).Starters[0]);
		ShowCount();
		StartCoroutine(Play());
	}

	private IEnumerator Play()
	{
		FieldingManager field = FieldingManager.instance;
		// Each turn starts ReadyTime + PlayTime after the last, so the pitches keep time.
		float next = Time.time;
		while (outs < MaxOuts)
		{
			field.Batter.Data = AppManager.instance.StorageManager.BatterDataList.getByID(lineup[slot]);
			slot = (slot + 1) % lineup.Length;
			field.Ball.InitPosition(field.Pitcher.Hand.position);
			field.Ball.Catch(field.Pitcher.Hand, field.Pitcher);
			CameraManager.instance.Reset();
			isHomeRun = swung = contact = false;
			for (next += ReadyTime; Time.time < next; )
			{
				yield return null;
			}

			field.Pitcher.determinePitchTypeAndTarget(AppManager.instance.StoreManager.myTeamData.InningsPlayed);
			field.Pitcher.StartThrowPitch(Throw);
			pitching = true;
			for (next += PlayTime; Time.time < next; )
			{
				Follow(field);
				yield return null;
			}
			pitching = false;

			if (isHomeRun)
			{
				score++;
				streak++;
				bestStreak = Math.Max(bestStreak, streak);
			}
			else
			{
				outs++;
				streak = 0;
			}
			ShowCount();
		}
		End();
	}

	/// <summary>
	/// The pitch as GameplayManager.ThrowPitch builds it, with no fatigue: from the release point to
	/// the target at the speed of the pitch type and arm.
	/// </summary>
	private void Throw()
	{
		Pitcher pitcher = FieldingManager.instance.Pitcher;
		BaseballSim sim = BaseballSim.instance;
		int arm = pitcher.Data.ArmRating / 10;
		float speed = 1.466667f * sim.CalculatePitchSpeedForPitchTypeAndArmRating(pitcher.currentPitch, arm) * (0.79f + (arm - 5) * 0.035f) * 0.25f;
		List<Vector3> points = new List<Vector3>();
		float time = 0f;
		TrajectoryManager.CalculateTrajectory(points, ref time, pitcher.GetReleasePosition(),
			sim.targetBox.CalculateTargetWorldPoint(pitcher.fHorizontalTarget, pitcher.fVerticalTarget), pitcher.currentPitch, pitcher.GetCurveMultiplier(), speed);
		FieldingManager.instance.LaunchBall(points, time);
		pitcher.ReleaseBall();
		onPitch = true;
	}

	/// <summary>
	/// The tap: one swing a pitch, from the windup on, with the contact of a match's swing.
	/// </summary>
	public void Hit()
	{
		if (!pitching || swung)
		{
			return;
		}
		swung = true;
		FieldingManager field = FieldingManager.instance;
		BaseballSim sim = BaseballSim.instance;
		field.Batter.StartSwing();
		contact = sim.CalculateBatBallCollision(field.Ball, field.Batter.Bat, ref hitTime, ref hitAngle, ref hitPosition, ref hitDirection)
			&& sim.DetrmineContactType(sim.targetBox.GetHorizontalPos(hitPosition), sim.targetBox.GetVerticalPos(hitPosition), hitAngle, field.Pitcher.Data, field.Batter.Data);
	}

	/// <summary>
	/// A pitch the bat meets leaves it at the contact time; one it does not ends in the catcher's mitt.
	/// </summary>
	private void Follow(FieldingManager field)
	{
		if (!onPitch)
		{
			return;
		}
		if (contact && field.Ball.CurrentTime() >= hitTime)
		{
			onPitch = false;
			LaunchHit(field);
		}
		else if (!contact && field.Ball.CurrentTime() >= field.Ball.Duration)
		{
			onPitch = false;
			field.defendingPlayers[1].CatcherCatchBall(field.Pitcher.fHorizontalTarget, field.Pitcher.fVerticalTarget, field.Ball);
		}
	}

	/// <summary>
	/// Along the hit angle: a good contact rises at 30 degrees, a weak one a little slower at any
	/// angle from the ground to a pop-up; speed grows with power and drops as the timing moves the
	/// angle off 45.
	/// Before it reaches the wall, the path says whether it clears the fence. A two-point path whose
	/// segment carries the velocity (delta × count / duration) hands the ball to the physics at once.
	/// </summary>
	private void LaunchHit(FieldingManager field)
	{
		bool good = BaseballSim.instance.contactType == BaseballSim.EContactType.GoodContact;
		float speed = (good ? 37f : 34f) + field.Batter.Data.PowerRating * 0.08f;
		speed *= 1f - 0.3f * Mathf.Clamp(Math.Abs(hitAngle - 45f) / 55f, 0f, 1f);
		double rise = (good ? 30f : Random.Range(-10f, 60f)) * Math.PI / 180.0;
		Vector3 velocity = hitDirection * (speed * (float)Math.Cos(rise)) + Vector3.up * (speed * (float)Math.Sin(rise));

		Vector3 wall = field.GetWallPosAndHeight(hitAngle);
		Vector3 over = TrajectoryManager.CalculateLandingPoint(hitPosition, velocity, wall.y);
		isHomeRun = hitAngle >= 0f && hitAngle <= 90f && over.x * over.x + over.z * over.z > wall.x * wall.x + wall.z * wall.z;

		const float step = 0.02f;
		field.LaunchBall(new List<Vector3> { hitPosition, hitPosition + velocity * (step / 2f) }, step);
		CameraManager.instance.StartHitBall();
	}

	private void ShowCount()
	{
		labelScore.text = "SCORE " + score;
		labelOuts.text = "OUTS " + outs;
		labelStreak.text = "STREAK " + streak;
	}

	/// <summary>
	/// Keeps the best score, counts the score and the longest streak for the tasks, marks the first
	/// challenge finished, saves, and shows the score; its button goes back to the play menu.
	/// </summary>
	private void End()
	{
		StoreManager store = AppManager.instance.StoreManager;
		MyTeamData team = store.myTeamData;
		team.ChallengeRecrod = Math.Max(team.ChallengeRecrod, score);
		team.levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.ScoreInChallenge, score, -1, -1);
		team.levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.HitStreakInChallenge, bestStreak, -1, -1);
		if (!store.settingData.FirstBatterChallengeFinish)
		{
			store.settingData.FirstBatterChallengeFinish = true;
			Platform.FlurryLogEvent(Flurry.First, FlurryType.FirstBatterChallengeFinish, 0);
		}
		store.Save();

		GameObject go = (GameObject)Instantiate(dialogEndOfGame);
		go.transform.parent = popupsRoot;
		DialogEndOfGame dialog = go.GetComponent<DialogEndOfGame>();
		dialog.Show();
		dialog.Setup("SCORE " + score, "Best streak", bestStreak.ToString(), "", "", "Record", team.ChallengeRecrod.ToString(), "", "", Menu);
	}

	private void Menu()
	{
		GlobeData.nextScene = 0;
		GlobeData.nextMenu = 1;
		Application.LoadLevel("loading");
	}
}
