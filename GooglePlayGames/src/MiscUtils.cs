using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers the world drum uses for analytics events and boost effects.
/// </summary>
public static class MiscUtils
{
	/// <summary>
	/// Hands the event to onLog to be logged, with whether it is to be sent at once and its
	/// attribute values.
	/// </summary>
	public static void LogThunderlogEvent(ThunderLoggerEvent loggedEvent, Dictionary<string, object> attributes, bool sendImmediate,
		string[] attributeValues, bool immediatePaused, Action<CustomEvent, bool, string[]> onLog)
	{
		onLog(loggedEvent, sendImmediate, attributeValues);
	}

	/// <summary>
	/// The value the boosts give the effect, 0 when no boost gives it.
	/// </summary>
	public static BoostEffects FindEffects(Dictionary<string, float> boosts, string effect)
	{
		float value;
		boosts.TryGetValue(effect, out value);
		return new BoostEffects(value);
	}

	/// <summary>
	/// Writes a game analytics event to the log.
	/// </summary>
	public static void SetGAMEvent(string category, string action, bool nonInteractive)
	{
		Debug.Log("GAM event: " + category + " " + action);
	}
}
