using UnityEngine;

/// <summary>
/// The cook's state once the meal is done: she rests.
/// </summary>
public class Rest_State : State<Women>
{
	public override void Enter(Women women)
	{
		Debug.Log("women start rest");
	}

	public override void Execute(Women women)
	{
	}

	public override void Exit(Women women)
	{
		Debug.Log("women end rest");
	}
}
