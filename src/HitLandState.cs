/*
 * Handles the moment after a batted ball lands. On entry it tells the runners that the ball landed
 * and asks for ProcessFinish straight away on a home run. It then picks a crowd sound: cheers in
 * HitBall style (none for a foul) and boos otherwise, with a short boo for ground outs. Reason
 * ends the play on a foul. When the ball is fielded it chooses infield or outfield from the index
 * of the fielder holding the ball, and it goes to ErrorBall when the ball was errored.
 */
using UnityEngine;

public class HitLandState : FSMState 
{
	public HitLandState() 
	{
		stateID = StateID.HitLand;
	}	

    public override void Act()
    {
    }

    public override void DoBeforeEntering()
    {
        MonoInstance<FieldingManager>.instance.LetRunnersKnowThatHitBallLanded();
        switch (MonoInstance<BaseballSim>.instance.hitResult)
        {
            case BaseballSim.EHitResult.HomeRun:
                // The transition is only requested here; the sound selection below still runs
                // after it.
                MonoInstance<GameControl>.instance.SetTransition(Transition.ProcessFinish);   
  
                break;
        }
        if (GameplayManager.Instance.gameStyle == EGameStyle.HitBall)
        {
            switch (MonoInstance<BaseballSim>.instance.hitResult)
            {
                case BaseballSim.EHitResult.HomeRun:
                    MonoInstance<AudioManager>.instance.PlaySound(SoundIds.CrowdBigHit2);
                    break;
                case BaseballSim.EHitResult.Foul:
                    break;
                default:
                    MonoInstance<AudioManager>.instance.PlaySound(SoundIds.CrowdHit);
                    break;
            }
            
        }
        else
        {
            switch (MonoInstance<BaseballSim>.instance.hitResult)
            {
                case BaseballSim.EHitResult.GroundOutPossibleDP:
                case BaseballSim.EHitResult.GroundOutPossibleFieldersChoice:
                case BaseballSim.EHitResult.GroundOutRunnersAdvance:
                    MonoInstance<AudioManager>.instance.PlaySound(SoundIds.CrowdBooShort);
                    break;
                default:
                    MonoInstance<AudioManager>.instance.PlaySound(SoundIds.CrowdBoo2);
                    break;
            }
        }
    }
	
	public override void DoBeforeLeaving()
    {
	
	}
	
	public override void Reason()
	{
        // Foul is checked first, so a foul ends the play even when the fielded flag is also set.
        if (MonoInstance<BaseballSim>.instance.hitResult == BaseballSim.EHitResult.Foul)
        {
            MonoInstance<GameControl>.instance.SetTransition(Transition.ProcessFinish);
        }
        else if (GameplayManager.Instance.bBallFieldedOrCaught)
        {
            // Cleared before the transition so the flag set by a fielder is used only once.
            GameplayManager.Instance.bBallFieldedOrCaught = false;
            // Fielder indices below 6 count as infield: index 5 gives HitInfield, while index 6 or
            // higher gives HitOutfield.
            if (GameplayManager.Instance.iFieldingPlayerWithBall < 6)
            {
                MonoInstance<GameControl>.instance.SetTransition(Transition.HitInfield);
            }
            else
            {
                MonoInstance<GameControl>.instance.SetTransition(Transition.HitOutfield);
            }
        }
        else if (GameplayManager.Instance.bBallErrored)
        {
            MonoInstance<GameControl>.instance.SetTransition(Transition.ErrorBall);
        }
	}
}
