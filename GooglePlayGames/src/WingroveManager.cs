using UnityEngine;

/// <summary>
/// The audio mixer of a menu scene, while one is loaded: the loop playing, faded in by name.
/// </summary>
public class WingroveManager : MonoBehaviour
{
	public static WingroveManager instance;

	public string currentLoop;

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Plays the loop, faded in over the time given; nothing is heard in this build, so only the
	/// loop playing is kept.
	/// </summary>
	public void FadeInLoop(string loopName, float fadeTime)
	{
		currentLoop = loopName;
	}
}
