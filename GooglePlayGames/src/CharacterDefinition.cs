using System.Collections.Generic;

/// <summary>
/// One rider or glider: its ids, name, art, level, attributes and what a rental gives.
/// RiderDefinition and GliderDefinition add their own parts.
/// </summary>
public class CharacterDefinition
{
	public string ID;
	public int characterId;
	public string name;
	public string HighResIcon;
	public string PerkDescription;
	public int level;
	public int usesPerRental;
	public UnityEngine.GameObject BaseModelPrefab;
	public List<CharacterAttributeDefinition> attributes = new List<CharacterAttributeDefinition>();

	/// <summary>
	/// The display name; Name and name are the same text.
	/// </summary>
	public string Name
	{
		get { return name; }
	}

	public string NoSpaceName
	{
		get { return name.Replace(" ", ""); }
	}

	/// <summary>
	/// The uses that a number of rentals give, e.g. 2 rentals of 3 uses each give 6.
	/// </summary>
	public int GetQuantityForRental(int rentals)
	{
		return rentals * usesPerRental;
	}
}
