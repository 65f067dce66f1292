/// <summary>
/// The upgrades that apply to every glider, by index; NumGlobalUpgradeTypes is the count.
/// </summary>
public enum GlobalUpgrades
{
	NumGlobalUpgradeTypes
}
