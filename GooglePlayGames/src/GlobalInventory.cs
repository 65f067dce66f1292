/// <summary>
/// The features the game has turned on. No server turns any off in this build, so every feature
/// is on.
/// </summary>
public class GlobalInventory
{
	public static readonly GlobalInventory singleton = new GlobalInventory();

	public bool IsFeatureEnabled(FathomGlobalInventoryCollection.Feature feature)
	{
		return true;
	}
}
