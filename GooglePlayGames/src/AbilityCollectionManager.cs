using System.Collections.Generic;

/// <summary>
/// Every ability a rider can equip, by id; NO_ABILITY_ID marks an empty slot.
/// </summary>
public class AbilityCollectionManager
{
	public const string NO_ABILITY_ID = "";
	public const string SHIELD_ABILITY_NAME = "shield";
	public const string CHAINS_OF_LIGHTNING_ABILITY_NAME = "chains_of_lightning";
	public const string TORNADO_ABILITY_NAME = "tornado";
	public const string MUSHROOM_BOUNCE_ABILITY_NAME = "mushroom_bounce";
	public const string DIZZY_SPELL_ABILITY_NAME = "dizzy_spell";
	public const string MOONSHOT_ABILITY_NAME = "moonshot";
	public const string ONE_MORE_ABILITY_NAME = "one_more";
	public const string OVERDRIVE_ABILITY_NAME = "overdrive";
	public const string SHOOTING_STAR_ABILITY_NAME = "shooting_star";
	public const string BACKFLIP_ABILITY_NAME = "backflip";
	public const string YOINK_ABILITY_NAME = "yoink";
	public const string SWAP_ABILITY_NAME = "swap";

	private static readonly string[] abilityIds =
	{
		SHIELD_ABILITY_NAME, CHAINS_OF_LIGHTNING_ABILITY_NAME, TORNADO_ABILITY_NAME, MUSHROOM_BOUNCE_ABILITY_NAME,
		DIZZY_SPELL_ABILITY_NAME, MOONSHOT_ABILITY_NAME, ONE_MORE_ABILITY_NAME, OVERDRIVE_ABILITY_NAME,
		SHOOTING_STAR_ABILITY_NAME, BACKFLIP_ABILITY_NAME, YOINK_ABILITY_NAME, SWAP_ABILITY_NAME
	};

	public static readonly AbilityCollectionManager Instance = new AbilityCollectionManager();

	/// <summary>
	/// A new list of every ability id each time, so a caller may change it.
	/// </summary>
	public List<string> Abilities
	{
		get { return new List<string>(abilityIds); }
	}

	/// <summary>
	/// True for an ability of the collection; the empty id is not one.
	/// </summary>
	public bool IsAbilityAppropriate(string abilityId)
	{
		return System.Array.IndexOf(abilityIds, abilityId) >= 0;
	}

	public List<Ability> GetAppropriateAbilities()
	{
		List<Ability> abilities = new List<Ability>();
		foreach (string abilityId in abilityIds)
			abilities.Add(new Ability(abilityId));
		return abilities;
	}
}
