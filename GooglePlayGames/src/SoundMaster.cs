/// <summary>
/// Every sound playing. No sound is played in this build, so there is nothing to stop.
/// </summary>
public class SoundMaster
{
	public static readonly SoundMaster Instance = new SoundMaster();

	public void stopAll()
	{
	}
}
