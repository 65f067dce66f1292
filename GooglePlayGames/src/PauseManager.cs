using UnityEngine;

/// <summary>
/// Pauses and resumes the game by stopping and restarting its time.
/// </summary>
public class PauseManager : SingletonManager<PauseManager>
{
	public bool PauseGame
	{
		set { Time.timeScale = value ? 0f : 1f; }
	}
}
