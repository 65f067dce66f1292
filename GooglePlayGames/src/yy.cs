using UnityEngine;

/// <summary>
/// A short name for writing a debug line.
/// </summary>
public static class yy
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}
}
