/// <summary>
/// The store's billing as the currency summary sees it: whether a coin package purchase has just
/// succeeded, and which package. This build has no store, so no purchase succeeds and the flag
/// stays false.
/// </summary>
public static class SoomlaIntegration
{
	public static bool purchaseSucceeded;
	public static string purchasedCoinPackage;
}
