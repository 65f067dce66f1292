using System.Collections.Generic;

namespace UWS
{
	/// <summary>
	/// The player's abilities, and which one is equipped for each type.
	/// </summary>
	public class AbilityManager
	{
		public List<Ability> Abilities = new List<Ability>();
		public static List<AbilityConfig> AbilityConfigs = new List<AbilityConfig>();

		private readonly Dictionary<string, string> equippedByType = new Dictionary<string, string>();

		public bool IsEquipped(string type)
		{
			return equippedByType.ContainsKey(type);
		}

		/// <summary>
		/// Equips the ability in place of any other of its type.
		/// </summary>
		public void Equip(string id)
		{
			Ability ability = Abilities.Find(a => a.Id == id);
			equippedByType[ability.Type] = id;
		}
	}
}
