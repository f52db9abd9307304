/// <summary>
/// The final score; showing it stores the result. Its button returns to the menu.
/// </summary>
public class EndOfGameState : FSMState
{
	public EndOfGameState()
	{
		stateID = StateID.EndOfGame;
	}

	public override void DoBeforeEntering()
	{
		GameplayManager.Instance.ShowEndOfGame();
	}
}
