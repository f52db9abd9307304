/// <summary>
/// One state of a StateMachine&lt;T&gt;: Enter on the way in, Execute on every update, Exit on
/// the way out.
/// </summary>
public abstract class State<T>
{
	public abstract void Enter(T owner);

	public abstract void Execute(T owner);

	public abstract void Exit(T owner);
}
