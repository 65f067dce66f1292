/// <summary>
/// The kind of event that EventManager.PostEvent is given; it does not change the delivery.
/// </summary>
public enum EventAction
{
	FireAndForget,
	PlayEvent,
	PurchaseSuccessful,
	SettingChanged
}
