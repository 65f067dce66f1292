/// <summary>
/// A rider: its perk, ability, upgrade table and level 2 costume.
/// </summary>
public class RiderDefinition : CharacterDefinition
{
	/// <summary>
	/// The perk's key ("revive", "shield"), or "" for a rider without a perk.
	/// </summary>
	public string perk = "";
	public float perk_power;
	public string PerkIcon;
	public string charAbility;
	/// <summary>
	/// One entry a level, from level 0 up to the top level.
	/// </summary>
	public RiderUpgradeLevelData[] upgradeTable = new RiderUpgradeLevelData[0];
	public CostumeInfo level02Costume = new CostumeInfo();

	/// <summary>
	/// The art of one costume.
	/// </summary>
	public class CostumeInfo
	{
		public string highResIcon;
	}

	public CostumeInfo GetLevel02CostumeInfo()
	{
		return level02Costume;
	}
}
