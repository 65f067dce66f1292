using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// The upgrades of each character, read from the upgrades list of the game_data text asset: one
/// list of upgrade definition ids a character index (gliders first, then riders), in level order.
/// </summary>
public class CharacterUpgradeData
{
	/// <summary>
	/// One character's upgrade definition ids by level, from level 0, which has none (null).
	/// </summary>
	public class CharacterUpgrades
	{
		public string[] definitions;
	}

	private readonly List<string[]> upgrades;

	/// <summary>
	/// The gliders' upgrades and the riders', each by character id.
	/// </summary>
	public readonly List<CharacterUpgrades> glider = new List<CharacterUpgrades>();
	public readonly List<CharacterUpgrades> rider = new List<CharacterUpgrades>();

	public CharacterUpgradeData()
	{
		JSONNode data = JSON.Parse(Resources.Load<TextAsset>(DashGameData.GAME_DATA_ASSETNAME).text);
		upgrades = data["upgrades"].AsArray.linqList.Select(character => character.AsArray.linqList.Select(upgrade => upgrade.Value).ToArray()).ToList();
		for (int i = 0; i < upgrades.Count; i++)
		{
			CharacterUpgrades character = new CharacterUpgrades();
			character.definitions = new string[] { null }.Concat(upgrades[i]).ToArray();
			(i < DashApplication.gameData.Gliders.Count ? glider : rider).Add(character);
		}
	}

	/// <summary>
	/// The upgrades a character has committed at a level: the first level ones of its list, none
	/// at level 0.
	/// </summary>
	public string[] GetCommittedUpgradeDefinitions(int characterIndex, int level)
	{
		return upgrades[characterIndex].Take(level).ToArray();
	}
}
