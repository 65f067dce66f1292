/// <summary>
/// The names the analytics events are filed under: the game state a change happened in, and
/// where an item came from.
/// </summary>
public static class FathomConstants
{
	public enum GameStates
	{
		HomeLounge
	}

	public enum InventorySource
	{
		MysteryBox
	}
}
