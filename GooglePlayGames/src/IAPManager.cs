/// <summary>
/// The in-app purchases: restoring brings back the purchases the store has for the player.
/// </summary>
public class IAPManager
{
	public static readonly IAPManager Instance = new IAPManager();

	public void RestoreMissingPurchases()
	{
		SkynestPayment.Instance.RestorePurchases();
	}
}
