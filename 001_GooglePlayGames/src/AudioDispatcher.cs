/// <summary>
/// A tile's sound source; each kind of dispatcher decides what starts and stops playing.
/// </summary>
public abstract class AudioDispatcher : BaseMonoBehaviour
{
	protected abstract void StartAudio();

	protected abstract void StopAudio();
}
