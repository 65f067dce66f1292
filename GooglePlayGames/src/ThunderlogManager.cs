using UnityEngine;

/// <summary>
/// Sends Thunderlog events. No Thunderlog server is reached from this build, so an event is only
/// written to the log, with its attribute values.
/// </summary>
public class ThunderlogManager
{
	public static readonly ThunderlogManager Instance = new ThunderlogManager();

	public void LogCustomEvent(ThunderLoggerEvent loggedEvent, params string[] attributeValues)
	{
		Debug.Log("Thunderlog: " + loggedEvent.name + " " + string.Join(", ", attributeValues));
	}
}
