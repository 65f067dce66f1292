using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Static event bus: each event name maps to one multicast delegate, and registrations are also
/// kept per listener so they can be removed.
/// </summary>
public class F_Event
{
	public const string LEVEL_START = "LevelStart";
	public const string LEVEL_END = "LevelEnd";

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
		
		// A handler registered without a listener script is removed only by RemoveEventListener.
		if (null == listenerScript)
		{
			return;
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
	/// Registers a handler whose own object, where it is an F_EventListener, is its listener script.
	/// </summary>
	public static void RegisterEventListener(string eventName, System.Action<EventParamsInfo> eventListener)
	{
		RegisterEventListener(eventName, eventListener.Target as F_EventListener, eventListener);
	}

	/// <summary>
	/// Registers a listener script's handlers found by name: its method X(EventParamsInfo) handles
	/// the event named X. With a null eventName every such method is registered under its own name;
	/// a name the script has no method for registers nothing.
	/// </summary>
	public static void RegisterEventListener(string eventName, F_EventListener listenerScript)
	{
		foreach (System.Action<EventParamsInfo> handler in HandlersByName(listenerScript, eventName))
		{
			RegisterEventListener(handler.Method.Name, listenerScript, handler);
		}
	}

	/// <summary>
	/// Removes one registration of the handler from the event; the event's other handlers stay.
	/// </summary>
	public static void RemoveEventListener(string eventName, System.Action<EventParamsInfo> eventListener)
	{
		if (null == eventListeners || eventListeners.ContainsKey(eventName) == false)
		{
			return;
		}

		Unsubscribe(eventName, eventListener);

		foreach (List<RegisteredEvent> registered in registeredListenersByScript.Values)
		{
			int index = registered.FindIndex(r => r.eventName == eventName && r.eventAction == eventListener);
			if (index >= 0)
			{
				registered.RemoveAt(index);
				return;
			}
		}
	}

	/// <summary>
	/// Removes what RegisterEventListener(eventName, listenerScript) registered.
	/// </summary>
	public static void RemoveEventListener(string eventName, F_EventListener listenerScript)
	{
		foreach (System.Action<EventParamsInfo> handler in HandlersByName(listenerScript, eventName))
		{
			RemoveEventListener(eventName, handler);
		}
	}

	public static int ListenerCount(string eventName)
	{
		System.Action<EventParamsInfo> handlers;
		return null != eventListeners && eventListeners.TryGetValue(eventName, out handlers) ? handlers.GetInvocationList().Length : 0;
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
		// add the event params to the eventMessager
		DispatchEvent(eventName, new EventParamsInfo(eventParams));
	}

	/// <summary>
	/// Hands the sender's own EventParamsInfo to the handlers, its eventType set to the event's name.
	/// </summary>
	public static void DispatchEvent(string eventName, EventParamsInfo eventParamsInfo)
	{
		// Dispatching before any registration, or to a name nobody registered (a null name
		// included), does nothing.
		if(null == eventListeners || null == eventName)
		{	
			return;
		}

		if (eventListeners.ContainsKey(eventName) == false)
		{ // no one is listening to the error we've just received
			return;
		}
		
		eventParamsInfo.eventType = eventName;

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
				Unsubscribe(eventToRemove.eventName, eventToRemove.eventAction);
			}
			
			registeredListenersByScript[toRemove].Clear();
		}
	}

	/// <summary>
	/// Subtracts the handler; a name left with no handler is dropped, so that DispatchEvent never
	/// calls a null delegate.
	/// </summary>
	private static void Unsubscribe(string eventName, System.Action<EventParamsInfo> eventAction)
	{
		eventListeners[eventName] -= eventAction;
		if (null == eventListeners[eventName])
		{
			eventListeners.Remove(eventName);
		}
	}

	private static IEnumerable<System.Action<EventParamsInfo>> HandlersByName(F_EventListener listenerScript, string eventName)
	{
		foreach (MethodInfo method in listenerScript.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			ParameterInfo[] parameters = method.GetParameters();
			if ((null == eventName || method.Name == eventName) && parameters.Length == 1 && parameters[0].ParameterType == typeof(EventParamsInfo))
			{
				yield return (System.Action<EventParamsInfo>)System.Delegate.CreateDelegate(typeof(System.Action<EventParamsInfo>), listenerScript, method);
			}
		}
	}
}

/// <summary>
/// What an event carries: the event's name (eventType, also read as messageID and, for EventManager's
/// EventId events, as Type), positional parameters whose first is the event's value, named
/// parameters (params_, also read as objectParams/intParams/stringParams and by key), and typed
/// slots.
/// </summary>
public class EventParamsInfo 
{
	public const int PARAM_1 = 0;
	public const string PARAM_DEFINITION = "definition";
	public const string PARAM_STAT = "stat";
	public const string PARAM_DIALOG_ACTION = "dialogAction";
	public const string PARAM_ID = "id";

	/// <summary>
	/// Read by ActiveIndicator; nothing in the game sets it.
	/// </summary>
	public static string Played;

	private object[] eventParams;
	public Dictionary<string, object> params_ = new Dictionary<string, object>();
	public string eventType;
	public GameObject sender;
	public int intParam1, intParam2;
	public float floatParam1, floatParam2;
	public string stringParam1, stringParam2;
	public object objectParam1;
	
	public EventParamsInfo(params object[] _eventParams)
	{
		eventParams = _eventParams;
	}

	public EventParamsInfo(GameEventTypes type, GameObject _sender, object _value) : this(_value)
	{
		eventType = type.ToString();
		sender = _sender;
	}

	public object[] parameters
	{
		get { return eventParams; }
	}

	/// <summary>
	/// The event's value: the first positional parameter.
	/// </summary>
	public object value
	{
		get { return eventParams.Length > PARAM_1 ? eventParams[PARAM_1] : null; }
		set { SetParams(PARAM_1, value); }
	}

	public object ObjectValue
	{
		get { return value; }
	}

	public bool GotObjectValue
	{
		get { return null != value; }
	}

	public ChallengeEventInfo ChallengeEventInfo
	{
		get { return value as ChallengeEventInfo; }
	}

	public string messageID
	{
		get { return eventType; }
	}

	public EventId Type
	{
		get { return (EventId)System.Enum.Parse(typeof(EventId), eventType); }
	}

	public Dictionary<string, object> objectParams
	{
		get { return params_; }
	}

	public Dictionary<string, object> intParams
	{
		get { return params_; }
	}

	public Dictionary<string, object> stringParams
	{
		get { return params_; }
	}

	public object this[string key]
	{
		get { return params_[key]; }
	}

	public static double GetDouble(EventParamsInfo epi)
	{
		return System.Convert.ToDouble(epi.value);
	}

	public static int GetInt(EventParamsInfo epi)
	{
		return System.Convert.ToInt32(epi.value);
	}

	public void SetParams(int index, object param)
	{
		if (index >= eventParams.Length)
		{
			System.Array.Resize(ref eventParams, index + 1);
		}
		eventParams[index] = param;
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

	public EventParamsInfo AddParam(string key, object param)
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
