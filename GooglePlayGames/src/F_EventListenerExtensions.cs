/// <summary>
/// Calls made on a listener itself: this.RemoveAllEventListeners() removes every handler it
/// registered on F_Event.
/// </summary>
public static class F_EventListenerExtensions
{
	public static void RemoveAllEventListeners(this F_EventListener listener)
	{
		F_Event.RemoveListener(listener);
	}
}
