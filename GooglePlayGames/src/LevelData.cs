/*
 * Loads the level definitions from the levels JSON resource into a dictionary keyed by level name,
 * then reports completion through a new LoadResponse that names this loader as its singleton. The
 * static instance is set to the most recent loader at the start of each load.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

/*-----------------------------------------------------------------------------------------------------------
 * public
 *---------------------------------------------------------------------------------------------------------*/
public class LevelData : ILoadable
{
	/*-----------------------------------------------------------------------------------------------------------
	 * public consts
	 *---------------------------------------------------------------------------------------------------------*/
	public const string LEVELS_ASSETNAME = "levels";
	
	/*-----------------------------------------------------------------------------------------------------------
 	* private members
 	*---------------------------------------------------------------------------------------------------------*/
	private LoadResponse loadResponse;
	/// <summary>
	/// Keyed by name, so a later level with the same name replaces an earlier one.
	/// </summary>
	private Dictionary<string, LevelDefinition> levelDefs = new Dictionary<string, LevelDefinition>();

	public class LevelDefinition
	{
		public string name;
		public bool visible;
		public bool locked;
		public bool hard;
		public string tileset;
		public string menuIcon;
		public string mapSprite;
		public string displayStringId;
		public bool isDesignLevel;
		public List<string> themes;
		public List<string> obstacleThemes;
		public List<DifficultyLevelDefinition> difficulty;
		public bool hasDailyRace;
	}
	
	public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
	{
		// Each call builds a fresh response rather than reusing the previous one.
		loadResponse = new LoadResponse();
		loadResponse.singleton = this;
		loadResponse.NotifyOfCompletion(loadComplete, success, message);
	}

	/// <summary>
	/// Reads every level of the levels asset into levelDefs, keyed by name, then answers
	/// GameManager.
	/// </summary>
	public void UninterruptedLoad()
	{
		instance = this;
		// The asset must exist as a TextAsset under Resources; otherwise the cast gives null and
		// reading text throws.
		JSONNode root = JSON.Parse((Resources.Load(LEVELS_ASSETNAME) as TextAsset).text);
		foreach (JSONNode levelNode in root["levels"].AsArray)
		{
			LevelDefinition level = new LevelDefinition();
			level.name = levelNode["name"];
			level.visible = levelNode["visible"].AsBool;
			level.locked = levelNode["locked"].AsBool;
			level.hard = levelNode["hard"].AsBool;
			level.tileset = levelNode["tileset"];
			level.menuIcon = levelNode["menuIcon"];
			level.mapSprite = levelNode["mapSprite"];
			level.displayStringId = levelNode["displayStringId"];
			level.isDesignLevel = levelNode["isDesignLevel"].AsBool;
			level.themes = ReadNames(levelNode["themes"]);
			level.obstacleThemes = ReadNames(levelNode["obstacleThemes"]);
			level.hasDailyRace = levelNode["hasDailyRace"].AsBool;
			// Only the fields read above are filled; difficulty keeps its default value.
			levelDefs[level.name] = level;
		}
		// The count in the message is of distinct names, not of entries in the array.
		SetLoadResponse(true, true, GetType().Name + ": " + levelDefs.Count + " levels");
	}

	private static List<string> ReadNames(JSONNode names)
	{
		// Values are kept in array order, and duplicates stay.
		List<string> list = new List<string>();
		foreach (JSONNode name in names.AsArray)
			list.Add(name);
		return list;
	}

	static private LevelData instance = null;
}
