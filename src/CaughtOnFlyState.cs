/// <summary>
/// A fly ball caught: with the user's side at bat, fewer than three outs and a runner on second or
/// third, the user is asked whether he tags up; otherwise the play ends.
/// </summary>
public class CaughtOnFlyState : FSMState
{
	public CaughtOnFlyState()
	{
		stateID = StateID.CaughtOnFly;
	}

	public override void DoBeforeEntering()
	{
		ProcessFinishState.WritePlay();
		GameData game = AppManager.instance.ActiveGame;
		if (GameplayManager.Instance.gameStyle == EGameStyle.HitBall
			&& game.Scoreboard.Outs < 3 && (game.ManOnBase(2) || game.ManOnBase(3)))
		{
			GameplayManager.Instance.ShowGoExtraBase();
		}
		else
		{
			MonoInstance<GameControl>.instance.SetTransition(1.0f, Transition.ProcessFinish);
		}
	}
}
