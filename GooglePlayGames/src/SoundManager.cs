/// <summary>
/// Plays the menus' sounds through the sound banks, which listen for SoundBank.PLAY_SOUND with the
/// sound's name.
/// </summary>
public static class SoundManager
{
	public enum Sounds
	{
		NewItem
	}

	public static void PlaySound(Sounds sound)
	{
		F_Event.DispatchEvent(SoundBank.PLAY_SOUND, sound.ToString());
	}
}
