using UnityEngine;

/// <summary>
/// The music player of a menu scene, while one is loaded.
/// </summary>
public class AudioController : MonoBehaviour
{
	public static AudioController instance;

	[SerializeField] private AudioSource music;

	private void Awake()
	{
		instance = this;
	}

	public void StopMusic()
	{
		music.Stop();
	}
}
