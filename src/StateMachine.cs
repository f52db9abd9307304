/// <summary>
/// Runs its owner's current state. A state may change the state from inside its Execute.
/// </summary>
public class StateMachine<T>
{
	private T owner;

	public State<T> CurrentState { get; private set; }

	public StateMachine(T owner)
	{
		this.owner = owner;
	}

	/// <summary>
	/// The old state exits before the new one enters.
	/// </summary>
	public void ChangeState(State<T> newState)
	{
		if (CurrentState != null)
		{
			CurrentState.Exit(owner);
		}
		CurrentState = newState;
		CurrentState.Enter(owner);
	}

	public void Update()
	{
		if (CurrentState != null)
		{
			CurrentState.Execute(owner);
		}
	}
}
