using UnityEngine;

/// <summary>
/// Reports problems the game recovers from to the log.
/// </summary>
public static class ErrorHandler
{
	public static void LogWarning(string message)
	{
		Debug.LogWarning(message);
	}

	public static void LogError(string message)
	{
		Debug.LogError(message);
	}
}
