/// <summary>
/// Front of F_Event for events known by a number (see Utils.GenerateCode): the event's name is
/// the number written out, and the listener's handlers are its methods of that name (see
/// F_Event.RegisterEventListener(string, F_EventListener)); as no method name is a number, a
/// listener registered here is given no handler.
/// </summary>
public static class FathomEventManager
{
	public static void AddEventListener(int eventCode, F_EventListener listener)
	{
		F_Event.RegisterEventListener(eventCode.ToString(), listener);
	}

	public static void RemoveEventListener(int eventCode, F_EventListener listener)
	{
		F_Event.RemoveEventListener(eventCode.ToString(), listener);
	}
}
