/*
 * Shows this header's object tree on enter and hides it on exit, after the base handlers run.
 */
using UnityEngine;

public class TeamHeader : ShellHeader {
	public override void OnEnter(){
		base.OnEnter();
		gameObject.SetActiveRecursively(true);
	}
	
	public override void OnExit(){
		base.OnExit();
		gameObject.SetActiveRecursively(false);
	}

}
