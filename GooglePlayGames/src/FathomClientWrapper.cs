/// <summary>
/// The analytics client's calls. This build sends no analytics, so a call records nothing.
/// </summary>
public static class FathomClientWrapper
{
	public static void inventorySourced(int amount, string itemId, FathomConstants.GameStates gameState, FathomConstants.InventorySource source)
	{
	}
}
