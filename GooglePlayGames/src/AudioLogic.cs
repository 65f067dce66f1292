/// <summary>
/// Base of the game's audio logic: the event bus it listens on and sends through.
/// </summary>
public abstract class AudioLogic : BaseMonoBehaviour
{
	protected EventManager eventManager = EventManager.Instance;
}
