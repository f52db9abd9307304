/// <summary>
/// The final score; showing it stores the result, with the game's reward (coins by innings, win and
/// difficulty, or now and then a pack). Its button returns to the menu.
/// </summary>
public class EndOfGameState : FSMState
{
	public EndOfGameState()
	{
		stateID = StateID.EndOfGame;
	}

	public override void DoBeforeEntering()
	{
		AppManager.instance.StorageManager.GetReward(AppManager.instance.GetGameReward(AppManager.instance.ActiveGame.IsPlayerWin()));
		GameplayManager.Instance.ShowEndOfGame();
	}
}
