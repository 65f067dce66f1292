using System.Collections.Generic;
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
	/// Keyed by string. The indexer throws for a key that is not present, so TryGetValue suits
	/// lookups that may miss.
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
	
	/// <summary>
	/// ILoadable callback. success and message have defaults, so a caller may pass only
	/// loadComplete.
	/// </summary>
	public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
	{
	}

	public void UninterruptedLoad()
	{
	}

	/// <summary>
	/// Shared single instance, null until assigned.
	/// </summary>
	static private LevelData instance = null;
}
