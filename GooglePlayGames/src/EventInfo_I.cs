/// <summary>
/// An EventId event with its value, as EventManager.QueueEvent takes it.
/// </summary>
public class EventInfo_I : EventParamsInfo
{
	public EventInfo_I(EventId eventId, object value) : base(value)
	{
		eventType = eventId.ToString();
	}
}
