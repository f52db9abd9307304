using UnityEngine;

/// <summary>
/// The pitch, from the windup to the catcher's mitt: the user's swing or the computer's, backing
/// away, a hit by the pitch, contact, and at the mitt the count (a walk on the fourth ball, a
/// strikeout on the third strike), or the runners moving up on a wild pitch or a passed ball.
/// </summary>
public class ThrowBallState : FSMState
{
	/// <summary>
	/// A steal, wild pitch or passed ball decided before the pitch; the pitch then does not count.
	/// </summary>
	private BaseballSim.EHitResult decided;

	private bool batterDecided;

	private bool hinted;

	private bool hitByPitch;

	private bool atMitt;

	private bool released;

	/// <summary>
	/// Seconds until the play ends; negative while the pitch goes on.
	/// </summary>
	private float finishTime;

	public ThrowBallState()
	{
		stateID = StateID.ThrowBall;
	}

	public override void DoBeforeEntering()
	{
		GameplayManager gameplay = GameplayManager.Instance;
		gameplay.BeforeThrowBall();
		decided = MonoInstance<BaseballSim>.instance.hitResult;
		batterDecided = false;
		hinted = false;
		hitByPitch = false;
		atMitt = false;
		released = false;
		finishTime = -1;
		MonoInstance<UIPlaying>.instance.dialogGame.labelSpeed.text = "";
		if (gameplay.gameStyle == EGameStyle.HitBall)
		{
			gameplay.StartPrePitchInHit();
		}
		else
		{
			gameplay.StartPrePitchInThrow();
		}
	}

	public override void Reason()
	{
		if (finishTime >= 0)
		{
			finishTime -= Time.deltaTime;
			if (finishTime < 0)
			{
				MonoInstance<GameControl>.instance.SetTransition(Transition.ProcessFinish);
			}
			return;
		}
		GameplayManager gameplay = GameplayManager.Instance;
		Ball ball = MonoInstance<FieldingManager>.instance.Ball;
		if (ball.HasBeenCaught())
		{
			return;
		}
		if (!released)
		{
			released = true;
			MonoInstance<UIPlaying>.instance.dialogGame.labelSpeed.text = (int)gameplay.fSpeedCurrentPitch + " MPH";
		}
		if (gameplay.didHit && decided == BaseballSim.EHitResult.None)
		{
			if (gameplay.fDidHitTime <= 0)
			{
				MonoInstance<GameControl>.instance.SetTransition(Transition.BallInAir);
			}
			return;
		}
		float remaining = ball.GetRemainingTimeToLanding();
		if (gameplay.gameStyle == EGameStyle.ThrowBall && !batterDecided && remaining <= 0.3f)
		{
			batterDecided = true;
			gameplay.HitInThrow();
		}
		if (AppManager.instance.isTutorials && gameplay.gameStyle == EGameStyle.HitBall && !hinted)
		{
			Hint(AppManager.instance.ActiveGame.PitchingTeam.pitchesNum, remaining, ball.Duration);
		}
		if (gameplay.IsBackAway())
		{
			gameplay.didBackAway = true;
		}
		if (gameplay.IsHitByPitch())
		{
			gameplay.didHitByPitch = true;
		}
		if (gameplay.DidHitByPitch() && !hitByPitch)
		{
			hitByPitch = true;
			gameplay.StartHitByPitch();
			finishTime = 1.5f;
		}
		else if (remaining <= 0 && !atMitt)
		{
			atMitt = true;
			AtTheMitt(gameplay);
		}
	}

	/// <summary>
	/// The tutorial stops the first pitch halfway to show the ball and the strike zone, and the
	/// second just before the swing to show the tap.
	/// </summary>
	private void Hint(int pitchesNum, float remaining, float duration)
	{
		GameObject hint = null;
		if (pitchesNum == 1 && remaining <= duration / 2)
		{
			hint = MonoInstance<UIPlaying>.instance.dialogGame.tutorialsBatBall;
		}
		else if (pitchesNum == 2 && remaining <= 0.25f)
		{
			hint = MonoInstance<UIPlaying>.instance.dialogGame.tutorialsTapHit;
		}
		if (hint != null)
		{
			hinted = true;
			Time.timeScale = 0;
			hint.SetActiveRecursively(true);
		}
	}

	private void AtTheMitt(GameplayManager gameplay)
	{
		BaseballSim sim = MonoInstance<BaseballSim>.instance;
		finishTime = 1.0f;
		if (decided == BaseballSim.EHitResult.WildPitch || decided == BaseballSim.EHitResult.PassedBall)
		{
			sim.hitResult = decided;
			gameplay.UpdateStatesAfterWildPitchOrPassedBall();
			finishTime = 2.0f;
			return;
		}
		gameplay.CatcherCatchBall();
		if (gameplay.gameStyle == EGameStyle.HitBall && gameplay.didSwing)
		{
			MonoInstance<UIPlaying>.instance.ShowDialogMidText(gameplay.isEarly ? "Too Early!" : "Too Late!");
		}
		if (decided != BaseballSim.EHitResult.None)
		{
			sim.hitResult = decided;
			return;
		}
		ScoreboardData board = AppManager.instance.ActiveGame.Scoreboard;
		if (gameplay.WasPitchAStrike())
		{
			board.Strikes++;
			sim.hitResult = board.Strikes >= 3 ? BaseballSim.EHitResult.Strikeout : BaseballSim.EHitResult.Strike;
		}
		else
		{
			board.Balls++;
			sim.hitResult = board.Balls >= 4 ? BaseballSim.EHitResult.Walk : BaseballSim.EHitResult.Ball;
			if (board.Balls >= 4)
			{
				MonoInstance<FieldingManager>.instance.StartBaserunnersAfterWalk(false, 0.5f);
			}
		}
	}
}
