/*
 * Drives a Women through cookTime updates: for the first cookTime - 1 it stays in Cook_State and
 * sends nothing, then the last update sends MSG_GOOUTOK and moves it to the shared
 * Women.Rest_State.
 */
using System.Collections.Generic;
using Xunit;

public class CookStateTests
{
	[Fact]
	public void TheWomanCooksUntilDoneThenSendsHerMessageAndRests()
	{
		List<MStateMachine.MessageType> received = new List<MStateMachine.MessageType>();
		// Collects every message the dispatcher hands to the handler registered under 0.
		BaseWorld.messageDispatcher.Register(0, (sender, msg, info) => received.Add(msg));
		Women women = new Women(1);

		for (int i = 1; i < women.cookTime; i++)
		{
			women.Update();
			Assert.IsType<Cook_State>(women.getStateMachine().CurrentState);
		}
		Assert.Empty(received);

		women.Update();
		Assert.Equal(new[] { MStateMachine.MessageType.MSG_GOOUTOK }, received);
		Assert.Same(Women.Rest_State, women.getStateMachine().CurrentState);
		Assert.False(women.IsCookOver());
	}
}
