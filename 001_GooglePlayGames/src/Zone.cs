using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Zone
{
	[Serializable]
	public class ZoneEditorData
	{
		public string tileName;
		public bool staticTile;
		public int designChoice;
		public string theme;
		public string obstacleTheme;
		public string designTileName;
		public string artTileName;
	}
	
	/// <summary>
	/// Const, so it cannot be changed per zone in the Inspector, unlike ART_TILE_SUFFIX.
	/// </summary>
	private const string DEFAULT_ART_TILE = "bg_straight_1_A";
	/// <summary>
	/// A field despite its constant-style name: Unity saves a value for each zone.
	/// </summary>
	public string ART_TILE_SUFFIX;
	public bool enabled;
	public string tilesetName;
	public string zoneName;
	/// <summary>
	/// The art and design tiles the zone starts with, as Resources names.
	/// </summary>
	public string art;
	public string design;
	public int difficulty;
	/// <summary>
	/// Parallel lists: index i in each one describes the same tile.
	/// </summary>
	public List<string> tileNames;
	public List<bool> staticTiles;
	public List<int> designChoices;
	public List<string> themes;
	public List<string> obstacleThemes;
	public List<string> designTileNames;
	public List<string> artTileNames;
	
	/// <summary>
	/// Private, so Unity does not save them; they are filled at run time.
	/// </summary>
	string[] tileNamesArray;
	bool[] staticTileArray;
	public int[] designChoicesArray;
	public string[] themeArray;
	public string[] obstacleThemeArray;
	public string[] designTileNameArray;
	public string[] artTileNameArray;
	
	public int progress;//how far the player has progressed in the zone
	
	//zone's skip logic, this determines under what level and cooldown a player will skip this zone
	public List<int> blacklistedZones;
	
	//identifies this zone in some zoone engine specific scripts like cooldown, etc	
	public int zoneIndex;
	/// <summary>
	/// Unity's serializer does not save Dictionary fields, so these are empty after a reload.
	/// </summary>
	public Dictionary<string, bool> beatTypes;
	public Dictionary<string, bool> challengeTypes;
	public RegularZoneType RZoneType;
	
	//actual zone cooldown as in that value is being consumed by the cooldown manager
	public int cooldown;
	public int required;
	//as all zones required count is 0 by default so we need this random to use
	public int random;
	
	public int usedRandom;
	
	List<int> usedNumbers;
	int[] randomTileOrder;
	
	public Zone ()
	{
	}
	/// <summary>
	/// Builds a new Zone from the fields of copy.
	/// </summary>
	public Zone (Zone copy)
	{
	}
	
	public void InsertDataAtAIndex (int index, ZoneEditorData data)
	{
	}
	
	public void AppendData (ZoneEditorData data)
	{
	}
	
	public void FinalizeTileNames ()
	{
	}
	
	public void ResetProgress ()
	{
	}
	
	#region private
	/// <summary>
	/// Inside this method, staticTileArray means the parameter, not the field. The ref lets it
	/// replace the caller's array.
	/// </summary>
	void RandomizeTileOrder (bool[] staticTileArray, ref int[] randomed)
	{
	}
	#endregion
}
