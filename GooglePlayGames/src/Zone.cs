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
		tileNames = new List<string>();
		staticTiles = new List<bool>();
		designChoices = new List<int>();
		themes = new List<string>();
		obstacleThemes = new List<string>();
		designTileNames = new List<string>();
		artTileNames = new List<string>();
		blacklistedZones = new List<int>();
		usedNumbers = new List<int>();
	}
	/// <summary>
	/// Builds a new Zone from the fields of copy.
	/// </summary>
	public Zone (Zone copy)
	{
		ART_TILE_SUFFIX = copy.ART_TILE_SUFFIX;
		enabled = copy.enabled;
		tilesetName = copy.tilesetName;
		zoneName = copy.zoneName;
		art = copy.art;
		design = copy.design;
		difficulty = copy.difficulty;
		tileNames = new List<string>(copy.tileNames);
		staticTiles = new List<bool>(copy.staticTiles);
		designChoices = new List<int>(copy.designChoices);
		themes = new List<string>(copy.themes);
		obstacleThemes = new List<string>(copy.obstacleThemes);
		designTileNames = new List<string>(copy.designTileNames);
		artTileNames = new List<string>(copy.artTileNames);
		progress = copy.progress;
		blacklistedZones = new List<int>(copy.blacklistedZones);
		zoneIndex = copy.zoneIndex;
		beatTypes = copy.beatTypes == null ? null : new Dictionary<string, bool>(copy.beatTypes);
		challengeTypes = copy.challengeTypes == null ? null : new Dictionary<string, bool>(copy.challengeTypes);
		RZoneType = copy.RZoneType;
		cooldown = copy.cooldown;
		required = copy.required;
		random = copy.random;
		usedRandom = copy.usedRandom;
		usedNumbers = new List<int>();
	}
	
	public void InsertDataAtAIndex (int index, ZoneEditorData data)
	{
		tileNames.Insert(index, data.tileName);
		staticTiles.Insert(index, data.staticTile);
		designChoices.Insert(index, data.designChoice);
		themes.Insert(index, data.theme);
		obstacleThemes.Insert(index, data.obstacleTheme);
		designTileNames.Insert(index, data.designTileName);
		artTileNames.Insert(index, data.artTileName);
	}
	
	public void AppendData (ZoneEditorData data)
	{
		InsertDataAtAIndex(tileNames.Count, data);
	}
	
	public void FinalizeTileNames ()
	{
		// A tile with no art of its own gets the default straight art in the zone's variant.
		for (int i = 0; i < artTileNames.Count; i++)
		{
			if (string.IsNullOrEmpty(artTileNames[i]))
				artTileNames[i] = string.IsNullOrEmpty(ART_TILE_SUFFIX) ? DEFAULT_ART_TILE : DEFAULT_ART_TILE.Substring(0, DEFAULT_ART_TILE.LastIndexOf('_') + 1) + ART_TILE_SUFFIX;
		}
		tileNamesArray = tileNames.ToArray();
		staticTileArray = staticTiles.ToArray();
		designChoicesArray = designChoices.ToArray();
		themeArray = themes.ToArray();
		obstacleThemeArray = obstacleThemes.ToArray();
		designTileNameArray = designTileNames.ToArray();
		artTileNameArray = artTileNames.ToArray();
		RandomizeTileOrder(staticTileArray, ref randomTileOrder);
	}
	
	public void ResetProgress ()
	{
		progress = 0;
		usedRandom = 0;
		if (staticTileArray != null)
			RandomizeTileOrder(staticTileArray, ref randomTileOrder);
	}
	
	#region private
	/// <summary>
	/// Inside this method, staticTileArray means the parameter, not the field. The ref lets it
	/// replace the caller's array.
	/// </summary>
	void RandomizeTileOrder (bool[] staticTileArray, ref int[] randomed)
	{
		// A static tile keeps its place; the others are shuffled among the places left.
		randomed = new int[staticTileArray.Length];
		usedNumbers = new List<int>();
		List<int> free = new List<int>();
		for (int i = 0; i < staticTileArray.Length; i++)
		{
			if (!staticTileArray[i])
				free.Add(i);
		}
		for (int i = 0; i < staticTileArray.Length; i++)
		{
			int pick = i;
			if (!staticTileArray[i])
			{
				pick = free[UnityEngine.Random.Range(0, free.Count)];
				free.Remove(pick);
			}
			randomed[i] = pick;
			usedNumbers.Add(pick);
		}
	}
	#endregion
}
