/// <summary>
/// Messages of the state-machine demo.
/// </summary>
public static class MStateMachine
{
	public enum MessageType
	{
		/// <summary>
		/// The meal is ready, the man may go out.
		/// </summary>
		MSG_GOOUTOK,
	}
}
