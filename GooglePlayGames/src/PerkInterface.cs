using System.Collections.Generic;

/// <summary>
/// The perks the perk list shows: one for each rider of the game data.
/// </summary>
public static class PerkInterface
{
	public static List<CharacterPerkDefinition> GetAllPerksProcessed()
	{
		List<CharacterPerkDefinition> perks = new List<CharacterPerkDefinition>();
		foreach (string riderId in DashApplication.gameData.Riders.Keys)
		{
			perks.Add(CharacterPerkDefinition.CreateFromPerkData(null, riderId));
		}
		return perks;
	}
}
