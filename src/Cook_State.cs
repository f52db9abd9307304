/*
 * State for a Women agent. Execute cooks each tick, and when cooking is over it dispatches
 * MSG_GOOUTOK from her id and switches to Rest_State. Exit resets the cooking.
 */
using UnityEngine;

public class Cook_State : State<Women>{

	public override void Enter(Women women)
	{
		Debug.Log("women start cook");
	}

	public override void Execute(Women women)
	{
		women.Cook ();
		if (women.IsCookOver()) {

			Debug.Log ("women send message to man------ cook over");
			BaseWorld.messageDispatcher.DispatchMessage(0,women.getId(),0,MStateMachine.MessageType.MSG_GOOUTOK,null);
			women.getStateMachine().ChangeState(Women.Rest_State);
				
		}
	}

	public override void Exit(Women women)
	{
		women.resetCook ();
		Debug.Log ("women end cook");
	}
}
