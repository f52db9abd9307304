/// <summary>
/// A ball fielded in the outfield. On the user's single or double with a runner who may take one
/// more base, the user is asked whether he goes; otherwise the play ends after the throw in.
/// </summary>
public class HitOutfieldState : FSMState
{
	public HitOutfieldState()
	{
		stateID = StateID.HitOutfield;
	}

	public override void DoBeforeEntering()
	{
		ProcessFinishState.WritePlay();
		GameData game = AppManager.instance.ActiveGame;
		BaseballSim.EHitResult result = MonoInstance<BaseballSim>.instance.hitResult;
		if (GameplayManager.Instance.gameStyle == EGameStyle.HitBall
			&& ((result == BaseballSim.EHitResult.Double && game.ManOnBase(3))
			|| (result == BaseballSim.EHitResult.Single && (game.ManOnBase(2) || game.ManOnBase(3)))))
		{
			GameplayManager.Instance.ShowGoExtraBase();
		}
		else
		{
			MonoInstance<GameControl>.instance.SetTransition(1.5f, Transition.ProcessFinish);
		}
	}
}
