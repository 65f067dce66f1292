/// <summary>
/// Instance front of F_Event: a listener script's handler for an event, removed with the script's
/// other registrations.
/// </summary>
public class F_EventController
{
	public static readonly F_EventController instance = new F_EventController();

	public void AddEventListener(string eventName, F_EventListener listener, System.Action<EventParamsInfo> handler)
	{
		F_Event.RegisterEventListener(eventName, listener, handler);
	}

	public void RemoveListener(F_EventListener listener)
	{
		F_Event.RemoveListener(listener);
	}
}
