/// <summary>
/// The end of a play: writes its result to the scoreboard (outs, runs, bases, hits and errors),
/// then lets GameplayManager.HandleHitBallPlayEnd route the game on.
/// </summary>
public class ProcessFinishState : FSMState
{
	/// <summary>
	/// Whether this play's result is on the scoreboard; cleared before each pitch.
	/// </summary>
	public static bool written;

	public ProcessFinishState()
	{
		stateID = StateID.ProcessFinish;
	}

	public override void DoBeforeEntering()
	{
		BaseballSim.EHitResult result = MonoInstance<BaseballSim>.instance.hitResult;
		if (result == BaseballSim.EHitResult.SafeGoingForExtraBase || result == BaseballSim.EHitResult.OutGoingForExtraBase)
		{
			ExtraBase(result == BaseballSim.EHitResult.SafeGoingForExtraBase);
		}
		else
		{
			WritePlay();
		}
		GameplayManager.Instance.HandleHitBallPlayEnd();
	}

	/// <summary>
	/// The lead runner (on third, else on second) takes one more base, or is out trying.
	/// </summary>
	private static void ExtraBase(bool safe)
	{
		GameData game = AppManager.instance.ActiveGame;
		int[] bases = Bases(game);
		int lead = game.ManOnBase(3) ? 3 : 2;
		if (safe)
		{
			Advance(game, bases, lead, 1);
		}
		else
		{
			bases[lead] = -1;
			game.Scoreboard.Outs++;
		}
		SetBases(game, bases);
	}

	/// <summary>
	/// Writes the current hitResult once a play. Runners move only while the side has fewer than
	/// three outs; a run scores for the side at bat.
	/// </summary>
	public static void WritePlay()
	{
		if (written)
		{
			return;
		}
		written = true;
		GameData game = AppManager.instance.ActiveGame;
		ScoreboardData board = game.Scoreboard;
		int[] bases = Bases(game);
		switch (MonoInstance<BaseballSim>.instance.hitResult)
		{
			case BaseballSim.EHitResult.Foul:
				if (board.Strikes < 2)
				{
					board.Strikes++;
				}
				break;
			case BaseballSim.EHitResult.Walk:
			case BaseballSim.EHitResult.HitByPitch:
				// Only forced runners move: each one with every base behind him taken.
				if (bases[1] != -1)
				{
					if (bases[2] != -1)
					{
						if (bases[3] != -1)
						{
							Advance(game, bases, 3, 1);
						}
						Advance(game, bases, 2, 1);
					}
					Advance(game, bases, 1, 1);
				}
				Advance(game, bases, 0, 1);
				break;
			case BaseballSim.EHitResult.Single:
			case BaseballSim.EHitResult.Double:
			case BaseballSim.EHitResult.HomeRun:
				game.HittingTeam.hitNum++;
				AdvanceAll(game, bases, 0, MonoInstance<BaseballSim>.instance.hitResult == BaseballSim.EHitResult.Single ? 1
					: MonoInstance<BaseballSim>.instance.hitResult == BaseballSim.EHitResult.Double ? 2 : 4);
				break;
			case BaseballSim.EHitResult.ErrorOneBaseOnFlyBall:
			case BaseballSim.EHitResult.ErrorOneBaseOnGrounderField:
				game.PitchingTeam.errorNum++;
				AdvanceAll(game, bases, 0, 1);
				break;
			case BaseballSim.EHitResult.Strikeout:
			case BaseballSim.EHitResult.FlyOut:
			case BaseballSim.EHitResult.Popout:
			case BaseballSim.EHitResult.Lineout:
			case BaseballSim.EHitResult.BuntPopout:
				board.Outs++;
				break;
			case BaseballSim.EHitResult.FlyOutRunnerOnThirdTags:
				board.Outs++;
				if (board.Outs < 3 && bases[3] != -1)
				{
					Advance(game, bases, 3, 1);
				}
				break;
			case BaseballSim.EHitResult.GroundOutPossibleDP:
				board.Outs++;
				if (bases[1] != -1 && board.Outs < 3)
				{
					board.Outs++;
					bases[1] = -1;
				}
				if (board.Outs < 3)
				{
					AdvanceAll(game, bases, 2, 1);
				}
				break;
			case BaseballSim.EHitResult.GroundOutPossibleFieldersChoice:
				board.Outs++;
				if (bases[1] != -1 && board.Outs < 3)
				{
					bases[1] = bases[0];
				}
				break;
			case BaseballSim.EHitResult.GroundOutRunnersAdvance:
				board.Outs++;
				if (board.Outs < 3)
				{
					AdvanceAll(game, bases, 1, 1);
				}
				break;
			case BaseballSim.EHitResult.WildPitch:
			case BaseballSim.EHitResult.PassedBall:
				AdvanceAll(game, bases, 1, 1);
				break;
			case BaseballSim.EHitResult.SafeOnSteal:
				if (bases[1] != -1 && bases[2] == -1)
				{
					Advance(game, bases, 1, 1);
				}
				break;
			case BaseballSim.EHitResult.OutOnSteal:
			case BaseballSim.EHitResult.OutOnPickoff:
				bases[1] = -1;
				board.Outs++;
				break;
		}
		SetBases(game, bases);
	}

	/// <summary>
	/// The batter at 0, then the runners on first to third; -1 is empty.
	/// </summary>
	private static int[] Bases(GameData game)
	{
		return new int[] { game.HittingTeam.BattingOrder[game.HittingTeam.NextBatterSlot],
			game.Scoreboard.PlayerOnFirst, game.Scoreboard.PlayerOnSecond, game.Scoreboard.PlayerOnThird };
	}

	private static void SetBases(GameData game, int[] bases)
	{
		game.Scoreboard.PlayerOnFirst = bases[1];
		game.Scoreboard.PlayerOnSecond = bases[2];
		game.Scoreboard.PlayerOnThird = bases[3];
	}

	/// <summary>
	/// Every runner from base from on (0 is the batter) moves up count bases, the lead runner first.
	/// </summary>
	private static void AdvanceAll(GameData game, int[] bases, int from, int count)
	{
		for (int i = 3; i >= from; i--)
		{
			if (bases[i] != -1)
			{
				Advance(game, bases, i, count);
			}
		}
	}

	/// <summary>
	/// The runner on base from (0 is the batter) moves up count bases; past third he scores.
	/// </summary>
	private static void Advance(GameData game, int[] bases, int from, int count)
	{
		int runner = bases[from];
		bases[from] = -1;
		if (from + count > 3)
		{
			if (game.Scoreboard.InningHalf == EInningHalf.Top)
			{
				game.Scoreboard.VisitingTeamScore++;
			}
			else
			{
				game.Scoreboard.HomeTeamScore++;
			}
		}
		else
		{
			bases[from + count] = runner;
		}
	}
}
