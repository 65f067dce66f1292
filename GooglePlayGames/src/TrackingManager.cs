/// <summary>
/// The game's tracking of what the player gains: currency, carousel rewards, stockpiled boxes and
/// super mystery boxes, each under a tracker path. This build sends no tracking, so a call records
/// nothing.
/// </summary>
public static class TrackingManager
{
	public static void CurrencyGain(string path, int source, int category, int amount, string currency, int use)
	{
	}

	public static void CarouselReward(string path, int category)
	{
	}

	public static void FillInStockpileUsageInsight(string location, int gain, int count)
	{
	}

	public static void SuperMysteryBox(string path, int category)
	{
	}
}
