/// <summary>
/// Plays the game's sounds as SoundInfo_Game describes them. No sound is played in this build.
/// </summary>
public class SPD_AudioManager
{
	public static readonly SPD_AudioManager Instance = new SPD_AudioManager();

	public void playAudio(SoundInfo_Game sound)
	{
	}
}
