/// <summary>
/// One row of a rider's upgrade table: the level, what it gives and what the next level gives.
/// </summary>
public class RiderUpgradeLevelData
{
	public int level;
	public RiderUpgradeData.UpgradeType type;
	public RiderUpgradeData.UpgradeType nextRewardType;
}
