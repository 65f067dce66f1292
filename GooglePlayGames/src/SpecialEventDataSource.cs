using System.Collections.Generic;

/// <summary>
/// The special events known by id.
/// </summary>
public class SpecialEventDataSource
{
	private readonly Dictionary<string, SpecialEventData> events = new Dictionary<string, SpecialEventData>();

	/// <summary>
	/// The event with that id, or null.
	/// </summary>
	public SpecialEventData GetEventByGuid(string eventGuid)
	{
		SpecialEventData eventData;
		events.TryGetValue(eventGuid, out eventData);
		return eventData;
	}

	public void AddEvent(string eventGuid, SpecialEventData eventData)
	{
		events[eventGuid] = eventData;
	}

	public List<SpecialEventData> GetEvents()
	{
		return new List<SpecialEventData>(events.Values);
	}
}
