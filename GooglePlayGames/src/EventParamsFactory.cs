/// <summary>
/// Makes the EventParamsInfo that carries one value as the event's value.
/// </summary>
public class EventParamsFactory
{
	private static readonly EventParamsFactory instance = new EventParamsFactory();

	public static EventParamsFactory GetInstance()
	{
		return instance;
	}

	public EventParamsInfo GetEventParamsInfo(EventParmType type, object value)
	{
		return new EventParamsInfo(value);
	}
}
