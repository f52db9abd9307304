/// <summary>
/// Shows the inning's score, then, on leaving, changes sides: the half flips (the next inning
/// after the bottom), the bases and the count are emptied and the other side takes the field.
/// </summary>
public class EndOfInningState : FSMState
{
	public EndOfInningState()
	{
		stateID = StateID.EndOfInning;
	}

	public override void DoBeforeEntering()
	{
		GameplayManager.Instance.ShowEndOfInning();
	}

	public override void DoBeforeLeaving()
	{
		ScoreboardData board = AppManager.instance.ActiveGame.Scoreboard;
		if (board.InningHalf == EInningHalf.Top)
		{
			board.InningHalf = EInningHalf.Bottom;
		}
		else
		{
			board.InningHalf = EInningHalf.Top;
			board.Inning++;
		}
		board.Outs = 0;
		board.Strikes = 0;
		board.Balls = 0;
		board.PlayerOnFirst = -1;
		board.PlayerOnSecond = -1;
		board.PlayerOnThird = -1;
		AppManager.instance.StoreManager.myTeamData.InningsPlayed++;
		MonoInstance<PlayerOutfitManager>.instance.TransitionClothes(GlobeData.UniformHomeID, GlobeData.UniformVisitingID, true);
	}
}
