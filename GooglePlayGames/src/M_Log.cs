using UnityEngine;

/// <summary>
/// The spawners' log.
/// </summary>
public static class M_Log
{
	public static void Error(string message)
	{
		Debug.LogError(message);
	}
}
