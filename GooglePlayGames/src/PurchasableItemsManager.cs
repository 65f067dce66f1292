/// <summary>
/// The event posted when a balance changes, so prices redraw their affordability.
/// </summary>
public static class PurchasableItemsManager
{
	public const string CURRENCY_CHANGE = "currencyChange";
}
