using System.Collections.Generic;

/// <summary>
/// One state of the match state machine that GameControl runs. Each state keeps its own map from
/// transition to the state it leads to; a transition missing from the map leads nowhere.
/// </summary>
public abstract class FSMState
{
	protected Dictionary<Transition, StateID> map = new Dictionary<Transition, StateID>();

	protected StateID stateID;

	public StateID ID
	{
		get
		{
			return stateID;
		}
	}

	public void AddTransition(Transition trans, StateID id)
	{
		map[trans] = id;
	}

	/// <summary>
	/// NullStateID when this state has no entry for the transition.
	/// </summary>
	public StateID GetOutputState(Transition trans)
	{
		StateID id;
		if (map.TryGetValue(trans, out id))
		{
			return id;
		}
		return StateID.NullStateID;
	}

	public virtual void DoBeforeEntering()
	{
	}

	public virtual void DoBeforeLeaving()
	{
	}

	/// <summary>
	/// Decides whether the state should change, by asking GameControl for a transition.
	/// </summary>
	public virtual void Reason()
	{
	}

	/// <summary>
	/// The state's per-frame work.
	/// </summary>
	public virtual void Act()
	{
	}
}
