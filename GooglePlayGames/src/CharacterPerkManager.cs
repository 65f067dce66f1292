/// <summary>
/// The riders' perks: their icons and their types by key.
/// </summary>
public static class CharacterPerkManager
{
	public const string PERK_ICON_PATH = "Art/PerkIcons/";

	public enum PerkType
	{
		NONE,
		REVIVE,
		SHIELD
	}

	/// <summary>
	/// The perk type of a perk key: "revive" or "shield"; any other key is NONE.
	/// </summary>
	public static PerkType GetTypeFromKeyID(string keyId)
	{
		switch (keyId)
		{
			case "revive":
				return PerkType.REVIVE;
			case "shield":
				return PerkType.SHIELD;
			default:
				return PerkType.NONE;
		}
	}
}
