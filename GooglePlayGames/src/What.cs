using UnityEngine;

/// <summary>
/// Debug helper for branches that should not be reached: logs a warning naming what happened.
/// </summary>
public static class What
{
	public static void The(string what)
	{
		Debug.LogWarning("What the " + what + "?");
	}
}
