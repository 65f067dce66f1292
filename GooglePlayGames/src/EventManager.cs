using System;
using System.Collections.Generic;

/// <summary>
/// Front of F_Event in the call forms the game uses: static, and on the instance (Instance,
/// instance, GetInstance()). EventId events travel under the id's name. A handler's object, where it
/// is an F_EventListener, owns its registrations, so RemoveHandler(listener) removes them all. A
/// payload that is not an EventParamsInfo is sent as the value of a new one.
/// </summary>
public class EventManager : SingletonManager<EventManager>
{
	public delegate void EventDelegate(EventParamsInfo epi);

	// The handler registered under each key, and the EventParamsInfo handler made for each handler
	// of another shape.
	private readonly Dictionary<string, Action<EventParamsInfo>> keyedHandlers = new Dictionary<string, Action<EventParamsInfo>>();
	private readonly Dictionary<Delegate, Action<EventParamsInfo>> adapters = new Dictionary<Delegate, Action<EventParamsInfo>>();

	// Events queued by QueueEvent, sent on the next frame.
	private readonly Queue<EventParamsInfo> queuedEvents = new Queue<EventParamsInfo>();

	public static EventManager GetInstance()
	{
		return Instance;
	}

	/// <summary>
	/// Registers the listener's method named after the type (see F_Event.RegisterEventListener(string,
	/// F_EventListener)).
	/// </summary>
	public static void AddListener(F_EventListener listener, GameEventTypes type)
	{
		F_Event.RegisterEventListener(type.ToString(), listener);
	}

	public static void RemoveListener(F_EventListener listener)
	{
		F_Event.RemoveListener(listener);
	}

	public static void AddEventListener(string eventName, Action<EventParamsInfo> handler)
	{
		F_Event.RegisterEventListener(eventName, handler);
	}

	public static void RemoveEventListener(string eventName, Action<EventParamsInfo> handler)
	{
		F_Event.RemoveEventListener(eventName, handler);
	}

	public static void FireEvent(string eventName, EventParamsInfo epi)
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

	public static void Send(EventId eventId, object payload = null)
	{
		Dispatch(eventId.ToString(), payload);
	}

	/// <summary>
	/// Sends the event; one that nobody listens for is logged as an error under the caller's tag.
	/// </summary>
	public static void FatalSend(string tag, EventId eventId)
	{
		if (F_Event.ListenerCount(eventId.ToString()) == 0)
			UnityEngine.Debug.LogError(tag + ": nobody listens for " + eventId);
		Send(eventId);
	}

	public static int delegateCount(string eventName)
	{
		return F_Event.ListenerCount(eventName);
	}

	public void RegisterEventListener(string eventName, Action<EventParamsInfo> handler)
	{
		F_Event.RegisterEventListener(eventName, handler);
	}

	public void UnregisterEventListener(string eventName, Action<EventParamsInfo> handler)
	{
		F_Event.RemoveEventListener(eventName, handler);
	}

	public void AddListener(string eventName, Action<EventParamsInfo> handler)
	{
		F_Event.RegisterEventListener(eventName, handler);
	}

	public void RemoveListener(string eventName, Action<EventParamsInfo> handler)
	{
		F_Event.RemoveEventListener(eventName, handler);
	}

	public void AddListener(EventId eventId, Action<EventParamsInfo> handler)
	{
		F_Event.RegisterEventListener(eventId.ToString(), handler);
	}

	public void RemoveListener(EventId eventId, Action<EventParamsInfo> handler)
	{
		F_Event.RemoveEventListener(eventId.ToString(), handler);
	}

	/// <summary>
	/// Registers the handler under the key, in place of the one the key had.
	/// </summary>
	public void AddListener(EventId eventId, string key, Action<EventParamsInfo> handler)
	{
		RemoveListener(eventId, key);
		keyedHandlers[key] = handler;
		AddListener(eventId, handler);
	}

	public void AddListener(EventId eventId, string key, Action handler)
	{
		AddListener(eventId, key, Adapter(handler, epi => handler()));
	}

	/// <summary>
	/// The handler is given the event's value as a string.
	/// </summary>
	public void AddListener(EventId eventId, string key, Action<string> handler)
	{
		AddListener(eventId, key, Adapter(handler, epi => handler((string)epi.value)));
	}

	public void RemoveListener(EventId eventId, string key)
	{
		Action<EventParamsInfo> handler;
		if (keyedHandlers.TryGetValue(key, out handler))
		{
			keyedHandlers.Remove(key);
			RemoveListener(eventId, handler);
		}
	}

	public void RemoveListener(EventId eventId, Action handler)
	{
		RemoveAdapted(eventId, handler);
	}

	public void RemoveListener(EventId eventId, Action<string> handler)
	{
		RemoveAdapted(eventId, handler);
	}

	public void AddHandler(string eventName, EventDelegate handler)
	{
		F_Event.RegisterEventListener(eventName, handler.Target as F_EventListener, new Action<EventParamsInfo>(handler));
	}

	/// <summary>
	/// The handler is removed before its first call.
	/// </summary>
	public void AddOnlyOnceHandler(EventId eventId, EventDelegate handler)
	{
		string eventName = eventId.ToString();
		Action<EventParamsInfo> once = null;
		once = delegate(EventParamsInfo epi)
		{
			F_Event.RemoveEventListener(eventName, once);
			handler(epi);
		};
		F_Event.RegisterEventListener(eventName, handler.Target as F_EventListener, once);
	}

	public void RemoveHandler(F_EventListener listener)
	{
		F_Event.RemoveListener(listener);
	}

	/// <summary>
	/// The action and the message do not change the delivery.
	/// </summary>
	public void PostEvent(string eventName, EventAction action = EventAction.FireAndForget, object payload = null, string msg = null)
	{
		Dispatch(eventName, payload);
	}

	public void PostEvent(EventId eventId, EventParamsInfo epi)
	{
		Dispatch(eventId.ToString(), epi);
	}

	public void SendEvent(string eventName, EventParamsInfo epi)
	{
		F_Event.DispatchEvent(eventName, epi);
	}

	/// <summary>
	/// Sends the event named by epi.eventType on the next frame.
	/// </summary>
	public void QueueEvent(EventParamsInfo epi)
	{
		queuedEvents.Enqueue(epi);
	}

	private void Update()
	{
		// Events queued while these are sent wait for the next frame.
		for (int count = queuedEvents.Count; count > 0; count--)
		{
			EventParamsInfo epi = queuedEvents.Dequeue();
			F_Event.DispatchEvent(epi.eventType, epi);
		}
	}

	private Action<EventParamsInfo> Adapter(Delegate handler, Action<EventParamsInfo> adapter)
	{
		if (!adapters.ContainsKey(handler))
			adapters[handler] = adapter;
		return adapters[handler];
	}

	private void RemoveAdapted(EventId eventId, Delegate handler)
	{
		Action<EventParamsInfo> adapter;
		if (adapters.TryGetValue(handler, out adapter))
		{
			adapters.Remove(handler);
			RemoveListener(eventId, adapter);
		}
	}

	private static void Dispatch(string eventName, object payload)
	{
		F_Event.DispatchEvent(eventName, payload as EventParamsInfo ?? new EventParamsInfo(payload));
	}
}
