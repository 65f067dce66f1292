/// <summary>
/// The event parameters of a finished store purchase.
/// </summary>
public class BasePurchase : EventParamsInfo
{
}
