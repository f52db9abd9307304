/// <summary>
/// The tutorial's last hint and reward; their button calls GameplayManager.TutorialsEnd. The
/// tutorial's match is not kept to be resumed.
/// </summary>
public class EndOfTutorialsState : FSMState
{
	public EndOfTutorialsState()
	{
		stateID = StateID.EndOfTutorials;
	}

	public override void DoBeforeEntering()
	{
		AppManager.instance.StoreManager.myTeamData.tutorialsData.firstPlay = true;
		AppManager.instance.StoreManager.gameDataList.Remove(AppManager.instance.ActiveGame);
		MonoInstance<UIPlaying>.instance.dialogGame.tutorialsEnd.SetActiveRecursively(true);
		MonoInstance<UIPlaying>.instance.dialogGame.tutorialsEndReward.SetActiveRecursively(true);
	}
}
