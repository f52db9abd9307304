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
	/// The match's states and where each transition leads. Every state that may end the play
	/// (ProcessFinish, and the go-extra-base dialog's states, whose "stay" ends it directly) maps
	/// the transitions HandleHitBallPlayEnd fires.
	/// </summary>
	private void Start()
	{
		object[] playEnd = { Transition.Restart, StateID.PrePitch, Transition.EndOfInning, StateID.EndOfInning,
			Transition.EndOfGame, StateID.EndOfGame, Transition.EndOfTutorials, StateID.EndOfTutorials };
		Add(new BeginState(), Transition.Restart, StateID.PrePitch);
		Add(new PrePitchState(), Transition.ThrowBall, StateID.ThrowBall, Transition.ShowChange, StateID.ShowChange,
			Transition.BallInAir, StateID.PickOff);
		Add(new ShowChangeState(), Transition.Restart, StateID.PrePitch);
		Add(new PickOffState(), Transition.ProcessFinish, StateID.ProcessFinish);
		Add(new ThrowBallState(), Transition.BallInAir, StateID.HitInAirState, Transition.ProcessFinish, StateID.ProcessFinish);
		Add(new HitInAirState(), Transition.CaughtOnFly, StateID.CaughtOnFly, Transition.HitLand, StateID.HitLand);
		Add(new HitLandState(), Transition.ProcessFinish, StateID.ProcessFinish, Transition.HitInfield, StateID.HitInfield,
			Transition.HitOutfield, StateID.HitOutfield, Transition.ErrorBall, StateID.ErrorBall);
		Add(new CaughtOnFlyState(), playEnd, Transition.ProcessFinish, StateID.ProcessFinish);
		Add(new HitOutfieldState(), playEnd, Transition.ProcessFinish, StateID.ProcessFinish);
		Add(new PlayOutState(StateID.HitInfield, 2.0f), Transition.ProcessFinish, StateID.ProcessFinish);
		Add(new PlayOutState(StateID.ErrorBall, 1.5f), Transition.ProcessFinish, StateID.ProcessFinish);
		Add(new ProcessFinishState(), playEnd);
		Add(new EndOfInningState(), Transition.Restart, StateID.PrePitch);
		Add(new EndOfGameState());
		Add(new EndOfTutorialsState());
	}

	/// <summary>
	/// Adds a state with its map: pairs of transition and state, or arrays of such pairs.
	/// </summary>
	private void Add(FSMState state, params object[] map)
	{
		List<object> pairs = new List<object>();
		foreach (object item in map)
		{
			if (item is object[])
			{
				pairs.AddRange((object[])item);
			}
			else
			{
				pairs.Add(item);
			}
		}
		for (int i = 0; i < pairs.Count; i += 2)
		{
			state.AddTransition((Transition)pairs[i], (StateID)pairs[i + 1]);
		}
		AddState(state);
	}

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
