using System.Collections.Generic;
using SimpleJSON;

public class PowerUpUpgrades{
	// powerup strings
	public const string POWERUP_MAGNET_STRING        = "powerup_magnet";
	public const string POWERUP_EARTH_STRING         = "powerup_earth";
	public const string POWERUP_WIND_STRING          = "powerup_wind";
	public const string POWERUP_SCORE_DOUBLER        = "powerup_scoredoubler";
	public const string POWERUP_COIN_DOUBLER         = "powerup_coindoubler";

	/// <summary>
	/// Static and shared by all parsers. Null until built.
	/// </summary>
	private static Dictionary<string, int> levelToColumnMap;

	// parses the remap for the data so as to use it to parse the level data correctly
	public static void ParseMagnet( PowerUpDataEntry perkDataDef, JSONNode json_data)
	{
		perkDataDef.durationInSec = ReadLevels(json_data["durationInSec"]);
		perkDataDef.range = ReadLevels(json_data["range"]);
	}
	
	/// <summary>
	/// Every Parse method takes the same pair of arguments: the entry and its JSON node.
	/// </summary>
	public static void ParseEarth( PowerUpDataEntry perkDataDef, JSONNode json_data )
	{
		perkDataDef.durationInSec = ReadLevels(json_data["durationInSec"]);
	}

	public static void ParseScoreDoubler(PowerUpDataEntry perkDataDef, JSONNode json_data)
	{
		perkDataDef.durationInSec = ReadLevels(json_data["durationInSec"]);
	}
	
	public static void ParseCoinDoubler(PowerUpDataEntry perkDataDef, JSONNode json_data)
	{
		perkDataDef.durationInSec = ReadLevels(json_data["durationInSec"]);
	}
	
	public static void ParseWind( PowerUpDataEntry perkDataDef, JSONNode json_data )
	{
		perkDataDef.durationInSec = ReadLevels(json_data["durationInSec"]);
		perkDataDef.bonusSpeed = ReadLevels(json_data["bonusSpeed"]);
	}

	/// <summary>
	/// One value per power level, in the order the JSON array lists them.
	/// </summary>
	private static float[] ReadLevels(JSONNode levels)
	{
		float[] values = new float[levels.AsArray.Count];
		for (int i = 0; i < values.Length; i++)
			values[i] = levels[i].AsFloat;
		return values;
	}
};
