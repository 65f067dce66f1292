/// <summary>
/// The event parameters of a store item being granted.
/// </summary>
public class IAPGrantedEvent : EventParamsInfo
{
	public IAPGrantedEvent(EventParamsInfo eventParams) : base(eventParams.parameters)
	{
	}
}
