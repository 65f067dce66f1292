using System.Collections.Generic;

/// <summary>
/// A racer's class abilities, by type.
/// </summary>
public class RacerAbilityContainer
{
	private readonly Dictionary<ClassAbility.AbilityTypes, ClassAbility> abilities = new Dictionary<ClassAbility.AbilityTypes, ClassAbility>();

	/// <summary>
	/// The ability of that type, or null when the racer has none.
	/// </summary>
	public ClassAbility GetAbility(ClassAbility.AbilityTypes abilityType)
	{
		ClassAbility ability;
		abilities.TryGetValue(abilityType, out ability);
		return ability;
	}

	public int GetNumAbilities()
	{
		return abilities.Count;
	}
}
