/// <summary>
/// What the state-machine demo's entities share.
/// </summary>
public static class BaseWorld
{
	public static MessageDispatcher messageDispatcher = new MessageDispatcher();
}
