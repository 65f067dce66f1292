using System.Collections.Generic;

/// <summary>
/// The player's abilities by name, PersistentDataManager.TRUE for one owned. An ability that an
/// older save lacks reads as not owned, so GrantInitialItems can grant it.
/// </summary>
public class OwnedAbilities : Dictionary<string, int>
{
	public new int this[string abilityName]
	{
		get { int owned; return TryGetValue(abilityName, out owned) ? owned : PersistentDataManager.FALSE; }
		set { base[abilityName] = value; }
	}
}
