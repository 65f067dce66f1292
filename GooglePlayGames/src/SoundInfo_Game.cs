using UnityEngine;

/// <summary>
/// A sound to play in the game: its file, the object it plays on, its pitch and starting
/// acceleration, whether it loops or ends a loop, whether it goes through the ducker, and the event
/// it answers.
/// </summary>
public class SoundInfo_Game
{
	public string fileName;
	public GameObject gameObject;
	public float pitch;
	public float initAcceleration;
	public bool loop;
	public bool endSFXLoop;
	public bool playThroughDucker;
	public string sourceEventType;
}
