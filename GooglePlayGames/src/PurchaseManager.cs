/// <summary>
/// The purchase in progress. A purchase is made at once from the wallet, and a store never
/// answers paid, so none is left waiting: the current one counts as completed.
/// </summary>
public class PurchaseManager : SingletonManager<PurchaseManager>
{
	public bool IsCurrentPurchaseCompleted
	{
		get { return true; }
	}
}
