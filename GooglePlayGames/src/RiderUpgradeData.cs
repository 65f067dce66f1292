/// <summary>
/// What a rider's upgrade level gives.
/// </summary>
public static class RiderUpgradeData
{
	public enum UpgradeType
	{
		SPEED,
		PERK
	}
}
