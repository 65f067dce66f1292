using System.Collections.Generic;

/// <summary>
/// What the player carries into the race: the abilities owned, with how many uses are left.
/// </summary>
public class InGameInventory : SingletonManager<InGameInventory>
{
	/// <summary>
	/// The first owned ability with a use left, or NO_ABILITY_ID when there is none.
	/// </summary>
	public string GetFirstUsableAbilityName()
	{
		foreach (KeyValuePair<string, int> ability in G.user.ownedAbilities)
		{
			if (ability.Value > 0)
				return ability.Key;
		}
		return AbilityCollectionManager.NO_ABILITY_ID;
	}
}
