/// <summary>
/// The names of the events a store payment posts; a success is the store's own
/// IAP_PURCHASE_SUCCEEDED.
/// </summary>
public static class PaymentManager
{
	public const string PURCHASE_SUCCESS = SkynestPayment.IAP_PURCHASE_SUCCEEDED;
	public const string PURCHASE_FAILURE = "paymentPurchaseFailure";
	public const string PURCHASE_CANCELLED = "paymentPurchaseCancelled";
}
