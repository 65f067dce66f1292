using System.Collections.Generic;

/// <summary>
/// The manager of the event videos, which knows the events running now: the live events board.
/// </summary>
public class TetraVideoManager
{
	public static readonly TetraVideoManager Instance = new TetraVideoManager();

	public List<SpecialEventData> GetEvents()
	{
		return SingletonManager<EventsManager>.instance.board;
	}
}
