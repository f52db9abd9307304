/// <summary>
/// The change dialog: a relief pitcher or a pinch hitter. Its choices restart the pitch.
/// </summary>
public class ShowChangeState : FSMState
{
	public ShowChangeState()
	{
		stateID = StateID.ShowChange;
	}

	public override void DoBeforeEntering()
	{
		GameplayManager.Instance.ShowChange();
	}
}
