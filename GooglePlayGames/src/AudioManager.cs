/// <summary>
/// The game's global audio switches: the music and the sound effects are muted separately.
/// </summary>
public class AudioManager : SingletonManager<AudioManager>
{
	public bool musicMuted;
	public bool sfxMuted;

	public void MuteGlobalMusic(bool mute)
	{
		musicMuted = mute;
	}

	public void MuteGlobalSFX(bool mute)
	{
		sfxMuted = mute;
	}
}
