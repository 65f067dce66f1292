using UnityEngine;

/// <summary>
/// Plays the game's sound effects, each on an AudioSource of its own on this object.
/// </summary>
public class Audio : SingletonManager<Audio>
{
	private bool sfxMuted;

	/// <summary>
	/// Sound is on until MutePlayingSFX silences it.
	/// </summary>
	public bool IsAudioEnabled()
	{
		return !sfxMuted;
	}

	/// <summary>
	/// Stops every effect playing now; no effect plays after this.
	/// </summary>
	public void MutePlayingSFX()
	{
		sfxMuted = true;
		foreach (AudioSource source in GetComponents<AudioSource>())
			source.Stop();
	}

	public void PlaySound(SfxEnum sound)
	{
		if (!sfxMuted)
			gameObject.AddComponent<AudioSource>().Play();
	}
}
