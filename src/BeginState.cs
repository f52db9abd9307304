/// <summary>
/// The opening view with "tap to play"; GameplayManager.EndBeginOfGame, the tap, starts the first
/// pitch.
/// </summary>
public class BeginState : FSMState
{
	public BeginState()
	{
		stateID = StateID.Begin;
	}

	public override void DoBeforeEntering()
	{
		GameplayManager.Instance.ShowBeginOfGame();
	}

	public override void Reason()
	{
		if (!GameplayManager.Instance.showStart)
		{
			MonoInstance<GameControl>.instance.SetTransition(Transition.Restart);
		}
	}
}
