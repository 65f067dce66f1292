/// <summary>
/// The store's currencies (CASH the coins, GEMS the life crystals, IMPULSE the energy) and the
/// sources a change of balance is recorded under.
/// </summary>
public static class StoreConstants
{
	public enum Currency
	{
		GEMS,
		CASH,
		IMPULSE
	}

	public enum SinkSource
	{
		CHEST,
		MYSTERY_BOX
	}
}
