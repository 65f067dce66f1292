// Stand-in for the Skynest SDK's in-app payment: no store, so a purchase never completes and nothing is restored.
public class SkynestPayment
{
	// Name of the event the game listens for when a store purchase succeeds; never sent here.
	public const string IAP_PURCHASE_SUCCEEDED = "IAPPurchaseSucceeded";

	// How a store purchase ended, as the game records it from the store's events.
	public enum PurchaseStatus
	{
		Purchased,
		Failed,
		Cancelled
	}

	private static readonly SkynestPayment instance = new SkynestPayment();

	public static SkynestPayment Instance
	{
		get { return instance; }
	}

	// Unpaid: the product is not bought and no success is reported.
	public void AttemptToPurchase(string productId)
	{
	}

	// No purchase has been made, so there is nothing to restore.
	public void RestorePurchases()
	{
	}
}
