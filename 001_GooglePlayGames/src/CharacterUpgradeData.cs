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
	private readonly List<string[]> upgrades;

	public CharacterUpgradeData()
	{
		JSONNode data = JSON.Parse(Resources.Load<TextAsset>(DashGameData.GAME_DATA_ASSETNAME).text);
		upgrades = data["upgrades"].AsArray.linqList.Select(character => character.AsArray.linqList.Select(upgrade => upgrade.Value).ToArray()).ToList();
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
