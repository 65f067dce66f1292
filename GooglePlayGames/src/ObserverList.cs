/// <summary>
/// The event system's observers under the name the racer info uses: removing a listener drops its
/// F_Event registrations.
/// </summary>
public class ObserverList
{
	public static readonly ObserverList instance = new ObserverList();

	public void removeListener(F_EventListener listener)
	{
		F_Event.RemoveListener(listener);
	}
}
