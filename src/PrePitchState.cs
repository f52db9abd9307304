/// <summary>
/// Before each pitch: clears what the last pitch left, puts the players back, and, from the half
/// inning, takes the user's part (batting when his side is up). Then the batter's or the
/// pitcher's options, when there are any, or straight to the pitch.
/// </summary>
public class PrePitchState : FSMState
{
	public PrePitchState()
	{
		stateID = StateID.PrePitch;
	}

	public override void DoBeforeEntering()
	{
		GameplayManager gameplay = GameplayManager.Instance;
		GameData game = AppManager.instance.ActiveGame;
		bool visitorsBat = game.Scoreboard.InningHalf == EInningHalf.Top;
		gameplay.gameStyle = visitorsBat == game.IsCurrentUserVisitingTeam() ? EGameStyle.HitBall : EGameStyle.ThrowBall;
		gameplay.didSwing = false;
		gameplay.didHit = false;
		gameplay.isEarly = false;
		gameplay.didBackAway = false;
		gameplay.didHitByPitch = false;
		gameplay.fDidHitTime = -1.0f;
		gameplay.bBallErrored = false;
		gameplay.bBallFieldedOrCaught = false;
		gameplay.bFielderTouchingBaseWithBall = false;
		MonoInstance<BaseballSim>.instance.hitResult = BaseballSim.EHitResult.None;
		ProcessFinishState.written = false;
		gameplay.InitPitch();

		FieldingManager field = MonoInstance<FieldingManager>.instance;
		field.Reset(gameplay.gameStyle);
		field.hitEffect.SetActiveRecursively(false);
		field.Ball.SetTrailRender(false);
		MonoInstance<CameraManager>.instance.Reset();
		MonoInstance<UIPlaying>.instance.dialogGame.spriteBoxInHit.SetActiveRecursively(false);

		if (gameplay.gameStyle == EGameStyle.HitBall ? gameplay.ShouldShowBatterInfo() : gameplay.ShouldShowPitcherInfo())
		{
			if (gameplay.gameStyle == EGameStyle.HitBall)
			{
				gameplay.ShowBatterInfo();
			}
			else
			{
				gameplay.ShowPitcherInfo();
			}
		}
		else
		{
			MonoInstance<GameControl>.instance.SetTransition(Transition.ThrowBall);
		}
	}
}
