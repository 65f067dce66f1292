using UnityEngine;

/// <summary>
/// Small maths helpers for the movers.
/// </summary>
public static class AS
{
	/// <summary>
	/// From a toward b by t, with t clamped to 0..1.
	/// </summary>
	public static float Lerp(float a, float b, float t)
	{
		return Mathf.Lerp(a, b, t);
	}
}
