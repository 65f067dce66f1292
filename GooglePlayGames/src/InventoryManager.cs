/// <summary>
/// The names of the events posted when the player's inventory changes: the starter pack, or the
/// powerups held.
/// </summary>
public static class InventoryManager
{
	public const string STARTERPACK_CHANGED = "starterPackChanged";
	public const string EVENT_PowerUpInventoryUpdated = "powerUpInventoryUpdated";
}
