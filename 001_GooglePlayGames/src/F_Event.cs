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

public class EventParamsInfo 
{
	public const int PARAM_1 = 0;

	private object[] eventParams;
	public Dictionary<string, object> params_ = new Dictionary<string, object>();
	public string eventType;
	public GameObject sender;
	public object value;
	
	public EventParamsInfo(params object[] _eventParams)
	{
		eventParams = _eventParams;
	}

	public object[] parameters
	{
		get { return eventParams; }
	}

	public EventParamsInfo Add(string key, object param)
	{
		params_[key] = param;
		return this;
	}

	public EventParamsInfo SetParam(string key, object param)
	{
		return Add(key, param);
	}

	public bool ContainsData(string key)
	{
		return params_.ContainsKey(key);
	}

	public T Get<T>(string key)
	{
		return GetParam<T>(key, default(T));
	}

	public T GetData<T>(string key)
	{
		return GetParam<T>(key, default(T));
	}

	public T GetParam<T>(string key, T defaultValue)
	{
		object param;
		return params_.TryGetValue(key, out param) && param is T ? (T)param : defaultValue;
	}

	public object GetParam(string key, System.Type type)
	{
		object param;
		return params_.TryGetValue(key, out param) && type.IsInstanceOfType(param) ? param : null;
	}

	public bool GetBool(string key, bool defaultValue)
	{
		return GetParam<bool>(key, defaultValue);
	}

	public float GetFloat(string key, float defaultValue)
	{
		object param;
		return params_.TryGetValue(key, out param) && param is System.IConvertible ? System.Convert.ToSingle(param) : defaultValue;
	}

	public int GetInt(string key, int defaultValue)
	{
		object param;
		return params_.TryGetValue(key, out param) && param is System.IConvertible ? System.Convert.ToInt32(param) : defaultValue;
	}

	public string GetString(string key)
	{
		return GetParam<string>(key, null);
	}

	public GameObject GetGameObject(string key)
	{
		return GetParam<GameObject>(key, null);
	}

	public string logParamsMap()
	{
		System.Text.StringBuilder text = new System.Text.StringBuilder();
		foreach (KeyValuePair<string, object> param in params_)
			text.Append(param.Key).Append('=').Append(param.Value).Append(' ');
		return text.ToString().TrimEnd();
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
