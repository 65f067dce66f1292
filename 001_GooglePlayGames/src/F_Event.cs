using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static event bus: each event name maps to one multicast delegate, and registrations are also
/// kept per listener so they can be removed.
/// </summary>
public class F_Event
{
	//////////////////
	// GLOBAL VISIBLE STATIC
	//////////////////
	private static Dictionary<F_EventListener, List<RegisteredEvent>> registeredListenersByScript = 
		new Dictionary<F_EventListener, List<RegisteredEvent>>();
	
	/// <summary>
	/// Null until the first registration; Shutdown leaves an empty dictionary instead of null.
	/// </summary>
	private static Dictionary<string, System.Action<EventParamsInfo>> eventListeners = null;

	public static void Shutdown()
	{
		eventListeners = new Dictionary<string, System.Action<EventParamsInfo>>();
		registeredListenersByScript.Clear();
	}

	public static void RegisterEventListener(string eventName, F_EventListener listenerScript, System.Action<EventParamsInfo> eventListener)
	{
		if (null == eventListeners) {
			eventListeners 
				= new Dictionary<string, System.Action<EventParamsInfo>>();
		}

		if (eventListeners.ContainsKey(eventName) == false)
		{
			// there's no one listened for the 'event', so add delegate
			eventListeners.Add(eventName, eventListener);
		}
		else 
		{
			// Registering the same delegate twice makes it run twice per dispatch.
			eventListeners[eventName] += eventListener;
		}
		
		if (registeredListenersByScript.ContainsKey(listenerScript) == false)
		{
			registeredListenersByScript.Add(listenerScript, new List<RegisteredEvent>());	
		}
		
		// Keep the exact delegate so RemoveListener can subtract it later.
		RegisteredEvent newEvent = new RegisteredEvent(eventName, eventListener);
		registeredListenersByScript[listenerScript].Add(newEvent);
	}
	
	/// <summary>
	/// Dispatchs the event.
	/// </summary>
	/// <param name='eventName'>
	/// Event name.
	/// </param>
	/// <param name='eventParams'>
	/// Event parameters.
	/// </param>
	/// <example>
	/// Emit.DispatchEvent("LoadBattleScene",TurnPhase.PHASE_WIN);
	/// </example>
	/// <returns>
	/// no return, but dispatch event
	/// </returns>
	public static void DispatchEvent(string eventName,params object[] eventParams)
	{
		// Dispatching before any registration, or to a name nobody registered, does nothing.
		if(null == eventListeners)
		{	
			return;
		}

		if (eventListeners.ContainsKey(eventName) == false)
		{ // no one is listening to the error we've just received
			return;
		}
		
		// add the event params to the eventMessager
		EventParamsInfo eventParamsInfo = new EventParamsInfo(eventParams);

		// Handlers run synchronously in registration order; one that throws stops the rest.
		eventListeners[eventName](eventParamsInfo);
	}
	
	// Removes all event handlers from a gameObject
	public static void RemoveListener(F_EventListener toRemove)
	{
		if (registeredListenersByScript.ContainsKey(toRemove))
		{
			foreach (RegisteredEvent eventToRemove in registeredListenersByScript[toRemove])
			{
				eventListeners[eventToRemove.eventName] -= eventToRemove.eventAction;
			}
			
			registeredListenersByScript[toRemove].Clear();
		}

		if (null != eventListeners)
		{
			foreach(string key in new List<string>(eventListeners.Keys))
			{
				eventListeners[key] = (some)=>{};
			}
		}
		registeredListenersByScript.Clear ();
	}
}

public struct EventParamsInfo 
{
	private object[] eventParams;
	
	public EventParamsInfo(params object[] _eventParams)
	{
		eventParams = _eventParams;
	}
}

public class RegisteredEvent
{
	public string eventName;
	public System.Action<EventParamsInfo> eventAction;
	public RegisteredEvent(string _eventName, System.Action<EventParamsInfo> _eventAction)
	{
		eventName = _eventName;
		eventAction = _eventAction;
	}
}
