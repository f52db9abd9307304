/// <summary>
/// Lets the play run on for a while, then ends it: HitInfield (the fielder's throw) and ErrorBall
/// (the runners move up on the booted ball).
/// </summary>
public class PlayOutState : FSMState
{
	private float delay;

	public PlayOutState(StateID id, float delay)
	{
		stateID = id;
		this.delay = delay;
	}

	public override void DoBeforeEntering()
	{
		MonoInstance<GameControl>.instance.SetTransition(delay, Transition.ProcessFinish);
	}
}
