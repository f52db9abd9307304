/*
 * State for a pick-off play: entering plays the crowd sound and starts a three-second timer.
 * Reason counts it down each frame and then asks GameControl for the ProcessFinish transition.
 */
using UnityEngine;


public class PickOffState : FSMState
{
    // time limit the state can last.
    private float fTime;   
    public PickOffState()
    {
        stateID = StateID.PickOff;
    }
    
    public override void Act()
    {      
    }

    public override void DoBeforeEntering()
    {
        fTime = 3.0f;       
        MonoInstance<AudioManager>.instance.PlaySound(SoundIds.CrowdHit);
    }

    public override void DoBeforeLeaving()
    {        
    }

    public override void Reason()
    {
        fTime -= Time.deltaTime;
        if (fTime < 0)
        {
            MonoInstance<GameControl>.instance.SetTransition(Transition.ProcessFinish);
        }
    }
}
