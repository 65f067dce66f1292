/// <summary>
/// A tile's sound source; each kind of dispatcher decides what starts and stops playing. It plays
/// while its tile is on the track: from when it is placed until it is pooled or goes.
/// </summary>
public abstract class AudioDispatcher : BaseMonoBehaviour
{
	protected abstract void StartAudio();

	protected abstract void StopAudio();

	private void OnEnable()
	{
		StartAudio();
	}

	private void OnDisable()
	{
		StopAudio();
	}
}
