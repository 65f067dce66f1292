using UnityEngine;

/// <summary>
/// The game's log, written to Unity's.
/// </summary>
public static class LogWrapper
{
	public static void LogWarning(string message)
	{
		Debug.LogWarning(message);
	}
}
