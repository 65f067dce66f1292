/*
 * Checks that an event posted through EventManager or dispatched through F_Event reaches listeners
 * registered through either front, and that a removed listener stops receiving it.
 */
using Xunit;

public class EventTests : StandInTest
{
	private class Listener : F_EventListener
	{
		public int count;

		public void OnPing(EventParamsInfo epi)
		{
			count++;
		}
	}

	[Fact]
	public void EventReachesListenersOfEveryFrontUntilEachIsRemoved()
	{
		// Shutdown comes first so that the check below finds no "ping" left by an earlier test.
		F_Event.Shutdown();
		Listener first = new Listener(), second = new Listener();
		Assert.False(F_EventManager.DoesEventExist("ping"));
		EventManager.Instance.RegisterEventListener("ping", first.OnPing);
		Assert.True(F_EventManager.DoesEventExist("ping"));
		F_Event.RegisterEventListener("ping", second, second.OnPing);

		EventManager.Instance.PostEvent("ping");
		Assert.Equal(1, first.count);
		Assert.Equal(1, second.count);

		F_Event.RemoveListener(first);
		F_Event.DispatchEvent("ping");
		Assert.Equal(1, first.count);
		Assert.Equal(2, second.count);
	}
}
