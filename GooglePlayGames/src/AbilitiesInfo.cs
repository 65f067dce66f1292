using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's abilities: which are owned (PlayerInfo.ownedAbilities) and which fill the three
/// equip slots.
/// </summary>
public class AbilitiesInfo
{
	public static readonly AbilitiesInfo singleton = new AbilitiesInfo();

	/// <summary>
	/// Each slot is kept in PlayerPrefs under this key and its number, as the number of its class
	/// ability (ClassAbility.AbilityTypes): the race builds its abilities from these keys
	/// (RacerInfo.UpdateRacerAbilities).
	/// </summary>
	private const string SLOT_KEY = "RacerAbilityIndex";
	private const int SLOT_COUNT = 3;

	/// <summary>
	/// The id of each class ability, by its AbilityTypes number. The boost has no class yet, and an
	/// id that is no class ability leaves its slot empty.
	/// </summary>
	private static readonly string[] classAbilityIds = { AbilityCollectionManager.NO_ABILITY_ID, ClassAbilityData.ATTACKER };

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
		get
		{
			string[] equipped = new string[SLOT_COUNT];
			for (int i = 0; i < SLOT_COUNT; i++)
			{
				int type = PlayerPrefs.GetInt(SLOT_KEY + i);
				equipped[i] = type < classAbilityIds.Length ? classAbilityIds[type] : AbilityCollectionManager.NO_ABILITY_ID;
			}
			return equipped;
		}
	}

	public void ChangeAbilityInSlot(string abilityId, int slot)
	{
		PlayerPrefs.SetInt(SLOT_KEY + slot, System.Math.Max(0, System.Array.IndexOf(classAbilityIds, abilityId)));
	}
}
