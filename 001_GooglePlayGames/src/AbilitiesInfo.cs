using System.Collections.Generic;

/// <summary>
/// The player's abilities: which are owned (PlayerInfo.ownedAbilities) and which fill the three
/// equip slots.
/// </summary>
public class AbilitiesInfo
{
	public static readonly AbilitiesInfo singleton = new AbilitiesInfo();

	private readonly string[] slots = { AbilityCollectionManager.NO_ABILITY_ID, AbilityCollectionManager.NO_ABILITY_ID, AbilityCollectionManager.NO_ABILITY_ID };

	public bool HasDizzySpell
	{
		get { return IsAbilityOwned(AbilityCollectionManager.DIZZY_SPELL_ABILITY_NAME); }
	}

	public bool HasMoonshot
	{
		get { return IsAbilityOwned(AbilityCollectionManager.MOONSHOT_ABILITY_NAME); }
	}

	public bool HasMushroomBounce
	{
		get { return IsAbilityOwned(AbilityCollectionManager.MUSHROOM_BOUNCE_ABILITY_NAME); }
	}

	/// <summary>
	/// The ids of the owned abilities.
	/// </summary>
	public IEnumerable<string> Abilities
	{
		get
		{
			foreach (KeyValuePair<string, int> ability in PlayerInfo.Instance.ownedAbilities)
			{
				if (ability.Value > 0)
					yield return ability.Key;
			}
		}
	}

	public bool IsAbilityOwned(string abilityId)
	{
		int owned;
		return PlayerInfo.Instance.ownedAbilities.TryGetValue(abilityId, out owned) && owned > 0;
	}

	/// <summary>
	/// The abilities in the equip slots, in slot order, as the race takes them.
	/// </summary>
	public string[] EquippedAbilities
	{
		get { return (string[])slots.Clone(); }
	}

	public void ChangeAbilityInSlot(string abilityId, int slot)
	{
		slots[slot] = abilityId;
	}
}
