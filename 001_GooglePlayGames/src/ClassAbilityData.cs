using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// This class stores the data for loading and setting class ability data
/// </summary>
public class ClassAbilityDataDEF
{
	public string name; // used as identifier for setting values
	public int[] racersAffected;
}

/// <summary>
/// Holds class ability definitions, power-up stats and spawn odds, each in its own collection.
/// </summary>
public class ClassAbilityData : ILoadable
{
	/// <summary>
	/// The main/global class ability definition resource
	/// </summary>
	public const string ATTACKER    = "ability_attacker";
	public const string BOOST       = "ability_boost";
	public const string HEALTH	= "hm_health";
	public const string CLASS_ABILITY_DATA_ASSETNAME = "character_classes";

	private LoadResponse loadResponse;
	
	// this contains all of the class ability attributes in a generic sense
	private Dictionary<string, ClassAbilityDataDEF> classAbilityDictionary = new Dictionary<string, ClassAbilityDataDEF>();
	
	// this contains the representation of all the stats used to set the different gameobjects/components
	private Dictionary<string, PowerUpDataEntry> powerUpDataRecrodDictionary = new Dictionary<string, PowerUpDataEntry>();

	private List<PowerUpSpawnData> spawnData;

	/// <summary>
	/// Spawn odds paired with a Facebook friend count.
	/// </summary>
	public class PowerUpSpawnData
	{
		public int facebookFriends;
		public float spawnChance;
		public float friendChance;
	}
	
	public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
	{
	}

	/// <summary>
	/// PowerUpDataEntry is a class, so changes made to perkDef are seen by the caller.
	/// </summary>
	private void ParsePowerData(string key, PowerUpDataEntry perkDef, JSONNode json_data)
	{
	}
	
	/*--------------------------------------------------------------------------------------
	 * instance
	 *------------------------------------------------------------------------------------*/
	static private ClassAbilityData instance = null; 

	// PUBLIC METHODS
	public void AddPowerupSpawnData(PowerUpSpawnData pdata)
	{
	}

	// STATIC DICTIONARIES
	private static Dictionary<string, int> castMap;
	/// <summary>
	/// castMap and speedMap are static, shared across instances, and null until built.
	/// </summary>
	private static Dictionary<string, int> speedMap;
}
