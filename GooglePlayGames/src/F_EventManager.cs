using System;

/// <summary>
/// Static front of F_Event, also called as F_EventRouter and _EventManager. A handler's object, where
/// it is an F_EventListener, owns its registrations; a listener given without a handler is called
/// by name (see F_Event.RegisterEventListener(string, F_EventListener)).
/// </summary>
public class F_EventManager
{
	public static void AddListener(string eventName, Action<EventParamsInfo> handler)
	{
		F_Event.RegisterEventListener(eventName, handler);
	}

	public static void RegisterListener(string eventName, Action<EventParamsInfo> handler)
	{
		F_Event.RegisterEventListener(eventName, handler);
	}

	/// <summary>
	/// Registers every method X(EventParamsInfo) of the listener for the event named X.
	/// </summary>
	public static void AddListener(F_EventListener listener)
	{
		F_Event.RegisterEventListener(null, listener);
	}

	public static void RegisterListener(string eventName, F_EventListener listener)
	{
		F_Event.RegisterEventListener(eventName, listener);
	}

	public static void RemoveListener(string eventName, Action<EventParamsInfo> handler)
	{
		F_Event.RemoveEventListener(eventName, handler);
	}

	public static void RemoveListener(string eventName, F_EventListener listener)
	{
		F_Event.RemoveEventListener(eventName, listener);
	}

	public static void RemoveListener(F_EventListener listener)
	{
		F_Event.RemoveListener(listener);
	}

	public static void RemoveAllEvents(F_EventListener listener)
	{
		F_Event.RemoveListener(listener);
	}

	/// <summary>
	/// An event exists in F_Event's table from its first registration until its last handler goes.
	/// </summary>
	public static bool DoesEventExist(string eventName)
	{
		return F_Event.ListenerCount(eventName) > 0;
	}

	public static void SendEvent(string eventName)
	{
		F_Event.DispatchEvent(eventName);
	}

	public static void SendEvent(string eventName, EventParamsInfo epi)
	{
		F_Event.DispatchEvent(eventName, epi);
	}

	/// <summary>
	/// Sends the event named by epi.eventType.
	/// </summary>
	public static void SendEvent(EventParamsInfo epi)
	{
		F_Event.DispatchEvent(epi.eventType, epi);
	}

	public static EventParamsInfo CreateEventParams()
	{
		return new EventParamsInfo();
	}
}
