using UnityEngine;

/// <summary>
/// The popups that follow a purchase made outside the shop: a failed one goes to the purchase
/// failure handlers, a made one is confirmed with the purchase window. Store products are also
/// named here by the placement analytics records them under.
/// </summary>
public static class PopupHandler
{
	private const string PURCHASE_COMPLETE_LOC = "ui_purchase_complete";

	public static void PurchaseFailed(PurchaseButton button, PurchaseButton.PurchaseFailureReason reason)
	{
		PurchaseFailureHandlers.Instance.GoToShopDueToInsufficientCurrency(button, reason);
	}

	/// <summary>
	/// Opens the purchase window with the amount that was paid.
	/// </summary>
	public static void Bought(Cost cost)
	{
		PopUp_Purchase popup = (PopUp_Purchase)Utils.CreatePopUp(typeof(PopUp_Purchase).Name, PURCHASE_COMPLETE_LOC);
		popup.SetCurrencyReward(cost.amount);
	}

	/// <summary>
	/// The last part of the product id, e.g. "starter" for "spdash.bundles.starter".
	/// </summary>
	public static string IAPProductIdToPlacement(string productId)
	{
		return productId.Substring(productId.LastIndexOf('.') + 1);
	}
}
