/*
 * Runs the play state machine while a batted ball is still in the air. On entry it hides the
 * in-hit box sprite, shows base running and starts the hit ball; in HitBall style it also shows
 * "Great!", and otherwise it first switches the camera to the hit view. Each Reason call checks
 * the shared GameplayManager flag bBallFieldedOrCaught before asking whether the ball has landed,
 * so a catch wins over a landing in the same frame. On landing, out results from the simulation
 * leave the state as it is, while every other result may be rewritten to foul and then moves on
 * with HitLand.
 */
using UnityEngine;

public class HitInAirState : FSMState 
{
	public HitInAirState() 
	{
		stateID = StateID.HitInAirState;
	}	

    public override void Act()
    {
        
    }

    public override void DoBeforeEntering()
    {
        if (GameplayManager.Instance.gameStyle == EGameStyle.HitBall)
        {
            MonoInstance<UIPlaying>.instance.ShowDialogMidText("Great!");
        }

        MonoInstance<UIPlaying>.instance.dialogGame.spriteBoxInHit.SetActiveRecursively(false);
        GameplayManager.Instance.ShowBaseRun();

        if (GameplayManager.Instance.gameStyle == EGameStyle.HitBall)
        {
            GameplayManager.Instance.StartHitBall();
        }
        else
        {
            MonoInstance<CameraManager>.instance.SetHit();
            GameplayManager.Instance.StartHitBall();
        }
    }

    public override void DoBeforeLeaving()
    {
       
    }
	
	public override void Reason()
	{
        if (GameplayManager.Instance.bBallFieldedOrCaught)
        {
            // Reset here so the catch is handled once; HitLandState.Reason reads the same shared
            // flag.
            GameplayManager.Instance.bBallFieldedOrCaught = false;
            MonoInstance<FieldingManager>.instance.LetRunnersKnowThatHitBallWasCaughtOnTheFly();
            
            MonoInstance<GameControl>.instance.SetTransition(Transition.CaughtOnFly);
           
        }
        else if (MonoInstance<FieldingManager>.instance.Ball.HasLanded()) 
        {
            switch (MonoInstance<BaseballSim>.instance.hitResult)
            {
                // These out results break without a transition, so the state stays put and the
                // same check repeats on every later Reason call while the ball is landed.
                case BaseballSim.EHitResult.Popout:
                case BaseballSim.EHitResult.Lineout:
                case BaseballSim.EHitResult.FlyOutRunnerOnThirdTags:
                case BaseballSim.EHitResult.FlyOut:
                    break;

                case BaseballSim.EHitResult.BuntPopout:
                    break;

                default:
                    // A fair landing spot becomes a foul only when the simulation overrides it for
                    // a grounder. In both branches the fielders are stopped before hitResult is
                    // forced to Foul.
                    if (MonoInstance<FieldingManager>.instance.Ball.IsLandingPositionFair()) 
                    {
                        if (MonoInstance<BaseballSim>.instance.ShouldWeOverrideAFairLandingSpotOnAGrounder
                            (MonoInstance<FieldingManager>.instance.Ball)) 
                        {
                            MonoInstance<FieldingManager>.instance.StopAllFieldersImmediately();
                            MonoInstance<BaseballSim>.instance.ForceHitResultToFoul();
                        }
                    } 
                    else if (!MonoInstance<BaseballSim>.instance.ShouldWeOverrideAFoulLandingSpotOnAGrounder 
                        (MonoInstance<FieldingManager>.instance.Ball)) 
                    {
                        MonoInstance<FieldingManager>.instance.StopAllFieldersImmediately();
                        MonoInstance<BaseballSim>.instance.ForceHitResultToFoul();
                    }

                    // Every result that is not an out reaches this line, fair or foul, so
                    // HitLandState works from the hitResult that may have just been rewritten.
                    MonoInstance<GameControl>.instance.SetTransition(Transition.HitLand);
                    
                    break;
            }
        }
	}
}
