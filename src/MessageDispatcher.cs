using System;
using System.Collections.Generic;

/// <summary>
/// Delivers the demo's messages to the handler registered for the receiver id. A message for an
/// id with no handler is dropped.
/// </summary>
public class MessageDispatcher
{
	private Dictionary<int, Action<int, MStateMachine.MessageType, object>> receivers = new Dictionary<int, Action<int, MStateMachine.MessageType, object>>();
	private List<(double time, int sender, int receiver, MStateMachine.MessageType msg, object extraInfo)> queue = new List<(double, int, int, MStateMachine.MessageType, object)>();
	private double now;

	/// <summary>
	/// handler gets the sender id, the message and its extra info.
	/// </summary>
	public void Register(int id, Action<int, MStateMachine.MessageType, object> handler)
	{
		receivers[id] = handler;
	}

	/// <summary>
	/// A delay of 0 or less delivers at once; otherwise the message waits until Update has
	/// advanced the clock by delay seconds.
	/// </summary>
	public void DispatchMessage(double delay, int sender, int receiver, MStateMachine.MessageType msg, object extraInfo)
	{
		if (delay <= 0)
		{
			Deliver(sender, receiver, msg, extraInfo);
		}
		else
		{
			queue.Add((now + delay, sender, receiver, msg, extraInfo));
		}
	}

	/// <summary>
	/// Advances the clock and delivers the messages that are due, in the order they were sent.
	/// </summary>
	public void Update(double deltaTime)
	{
		now += deltaTime;
		var due = queue.FindAll(m => m.time <= now);
		queue.RemoveAll(m => m.time <= now);
		foreach (var m in due)
		{
			Deliver(m.sender, m.receiver, m.msg, m.extraInfo);
		}
	}

	private void Deliver(int sender, int receiver, MStateMachine.MessageType msg, object extraInfo)
	{
		Action<int, MStateMachine.MessageType, object> handler;
		if (receivers.TryGetValue(receiver, out handler))
		{
			handler(sender, msg, extraInfo);
		}
	}
}
