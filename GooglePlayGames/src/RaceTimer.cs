using UnityEngine;

/// <summary>
/// The race's clock: it runs with the game's time.
/// </summary>
public static class RaceTimer
{
	public static float DeltaTime
	{
		get { return Time.deltaTime; }
	}
}
