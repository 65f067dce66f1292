using UnityEngine;

/// <summary>
/// The loaders' progress log, written to the game's log.
/// </summary>
public static class FileLog
{
	public static void Log(string message)
	{
		Debug.Log(message);
	}
}
