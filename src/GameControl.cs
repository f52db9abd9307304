using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns the match state machine and runs the current state's Reason, then Act, every frame.
/// SetTransition only records the request; the change happens at the start of the next frame, so
/// callers may go on writing what the next state reads. Delays count scaled time, so a pause holds
/// them.
/// </summary>
public class GameControl : MonoInstance<GameControl>
{
	private List<FSMState> states = new List<FSMState>();

	private FSMState currentState;

	private Transition pendingTransition = Transition.NullTransition;

	private List<float> delays = new List<float>();

	private List<Action> delayedActions = new List<Action>();

	/// <summary>
	/// The first state added is the one the machine starts in.
	/// </summary>
	public void AddState(FSMState state)
	{
		states.Add(state);
		if (currentState == null)
		{
			currentState = state;
			currentState.DoBeforeEntering();
		}
	}

	/// <summary>
	/// A later request in the same frame replaces an earlier one.
	/// </summary>
	public void SetTransition(Transition trans)
	{
		pendingTransition = trans;
	}

	public void SetTransition(float delay, Transition trans)
	{
		SetTransition(delay, () => SetTransition(trans));
	}

	/// <summary>
	/// Runs the callback once delay seconds of game time have passed.
	/// </summary>
	public void SetTransition(float delay, Action action)
	{
		delays.Add(delay);
		delayedActions.Add(action);
	}

	private void PerformTransition(Transition trans)
	{
		StateID id = currentState.GetOutputState(trans);
		FSMState next = states.Find(s => s.ID == id);
		if (next == null)
		{
			Debug.Log("No state for transition " + trans + " from " + currentState.ID);
			return;
		}
		currentState.DoBeforeLeaving();
		currentState = next;
		currentState.DoBeforeEntering();
	}

	private void Update()
	{
		List<Action> due = new List<Action>();
		for (int i = delays.Count - 1; i >= 0; i--)
		{
			delays[i] -= Time.deltaTime;
			if (delays[i] <= 0)
			{
				due.Insert(0, delayedActions[i]);
				delays.RemoveAt(i);
				delayedActions.RemoveAt(i);
			}
		}
		foreach (Action action in due)
		{
			action();
		}

		if (pendingTransition != Transition.NullTransition)
		{
			Transition trans = pendingTransition;
			pendingTransition = Transition.NullTransition;
			PerformTransition(trans);
		}

		currentState.Reason();
		currentState.Act();
	}
}
