/// <summary>
/// Names of the actions a store purchase reports to the live events.
/// </summary>
public static class IAPEvents
{
	public const string TRIGGER_ACTION = "iapTriggerAction";
}
