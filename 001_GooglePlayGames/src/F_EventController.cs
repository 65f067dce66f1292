/// <summary>
/// Instance front of F_Event for listeners called by name (see F_Event.RegisterEventListener(string,
/// F_EventListener)).
/// </summary>
public class F_EventController
{
	public static readonly F_EventController instance = new F_EventController();

	public void AddEventListener(string eventName, F_EventListener listener)
	{
		F_Event.RegisterEventListener(eventName, listener);
	}

	public void RemoveListener(F_EventListener listener)
	{
		F_Event.RemoveListener(listener);
	}
}
