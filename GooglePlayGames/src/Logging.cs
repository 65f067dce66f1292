using UnityEngine;

/// <summary>
/// The menus' error log, written to the game's log.
/// </summary>
public static class Logging
{
	public static void LogError(string message)
	{
		Debug.LogError(message);
	}
}
