using System.Globalization;

/// <summary>
/// Shared formatting of the game's values.
/// </summary>
public static class DashTypes
{
	/// <summary>
	/// A store purchase under way: what kind of item it buys, and its product id.
	/// </summary>
	public class PurchaseItem
	{
		public ShopPurchasableManager.IAPType type;
		public string productId;
	}

	public static PurchaseItem ToDashTypePurchaseItem(this ShopPurchasableManager.IAPType type, string productId)
	{
		PurchaseItem item = new PurchaseItem();
		item.type = type;
		item.productId = productId;
		return item;
	}

	/// <summary>
	/// A price with thousands separators, e.g. 1500 as "1,500". The button's icon shows the
	/// currency, so the coin and life crystal flags add nothing to the text.
	/// </summary>
	public static string FormatPriceString(int price, bool coins, bool lifeCrystals)
	{
		return price.ToString("N0", CultureInfo.InvariantCulture);
	}
}
