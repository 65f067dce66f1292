/// <summary>
/// The upgrades a glider can buy. Each has an index (its int value) and the key that the price
/// data lists it under; NumGliderUpgrades is the count.
/// </summary>
public sealed class GliderUpgrades
{
	private static readonly GliderUpgrades[] upgrades =
	{
		new GliderUpgrades(0, DashConstants.PERK_TOP_SPEED_STRING),
		new GliderUpgrades(1, DashConstants.PERK_BOOST_CHARGE_STRING),
		new GliderUpgrades(2, DashConstants.PERK_STUN_RESIST_STRING)
	};

	public static readonly GliderUpgrades NumGliderUpgrades = new GliderUpgrades(upgrades.Length, null);

	private readonly int index;
	private readonly string value;

	private GliderUpgrades(int index, string value)
	{
		this.index = index;
		this.value = value;
	}

	/// <summary>
	/// The upgrade listed under a key, e.g. "TopSpeed"; null for an unknown key.
	/// </summary>
	public static GliderUpgrades FromValue(string value)
	{
		foreach (GliderUpgrades upgrade in upgrades)
		{
			if (upgrade.value == value)
				return upgrade;
		}
		return null;
	}

	public static explicit operator int(GliderUpgrades upgrade)
	{
		return upgrade.index;
	}
}
