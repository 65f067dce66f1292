using System;
using System.Collections.Generic;

/// <summary>
/// Sends notifications as F_Event events of the same name; a listener added here is called, with
/// no parameters, on each notification of its name until it is removed.
/// </summary>
public static class Notifier
{
	private static readonly Dictionary<Action, Action<EventParamsInfo>> handlers = new Dictionary<Action, Action<EventParamsInfo>>();

	public static void DispatchNotification(string notification)
	{
		F_Event.DispatchEvent(notification);
	}

	public static void AddListenerToNotifier(string notification, Action listener)
	{
		Action<EventParamsInfo> handler = delegate(EventParamsInfo epi)
		{
			listener();
		};
		handlers[listener] = handler;
		F_Event.RegisterEventListener(notification, handler);
	}

	public static void RemoveListenerFromNotifier(string notification, Action listener)
	{
		Action<EventParamsInfo> handler;
		if (handlers.TryGetValue(listener, out handler))
		{
			handlers.Remove(listener);
			F_Event.RemoveEventListener(notification, handler);
		}
	}
}
