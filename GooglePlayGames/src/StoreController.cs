/// <summary>
/// The store's inventory: consuming an item takes it from the items the player holds.
/// </summary>
public static class StoreController
{
	public static void ConsumeItem(string productId)
	{
		PlayerInfo.Instance.inventoryItemList.Remove(productId);
	}
}
