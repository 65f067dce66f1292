/// <summary>
/// The crowd's cheers at a race's start and end. No sound is played in this build.
/// </summary>
public class CrowdAudio
{
	public static readonly CrowdAudio Instance = new CrowdAudio();

	public void PlayStart()
	{
	}

	public void PlayEnd()
	{
	}
}
