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
	
	/// <summary>
	/// Reads the class abilities, the power-up stats and the spawn odds from the character
	/// classes asset, then answers GameManager.
	/// </summary>
	public void UninterruptedLoad()
	{
		instance = this;
		JSONNode root = JSON.Parse((Resources.Load(CLASS_ABILITY_DATA_ASSETNAME) as TextAsset).text);

		foreach (JSONNode abilityNode in root["classAbilities"].AsArray)
		{
			ClassAbilityDataDEF ability = new ClassAbilityDataDEF();
			ability.name = abilityNode["name"];
			ability.racersAffected = new int[abilityNode["racersAffected"].AsArray.Count];
			for (int i = 0; i < ability.racersAffected.Length; i++)
				ability.racersAffected[i] = abilityNode["racersAffected"][i].AsInt;
			classAbilityDictionary[ability.name] = ability;
		}

		foreach (KeyValuePair<string, JSONNode> powerUpNode in root["powerUps"].AsObject)
		{
			PowerUpDataEntry powerUp = new PowerUpDataEntry();
			ParsePowerData(powerUpNode.Key, powerUp, powerUpNode.Value);
			powerUpDataRecrodDictionary[powerUp.name] = powerUp;
		}

		spawnData = new List<PowerUpSpawnData>();
		foreach (JSONNode spawnNode in root["powerUpSpawnData"].AsArray)
		{
			PowerUpSpawnData pdata = new PowerUpSpawnData();
			pdata.facebookFriends = spawnNode["facebookFriends"].AsInt;
			pdata.spawnChance = spawnNode["spawnChance"].AsFloat;
			pdata.friendChance = spawnNode["friendChance"].AsFloat;
			AddPowerupSpawnData(pdata);
		}

		SetLoadResponse(true, true, GetType().Name + ": " + classAbilityDictionary.Count + " class abilities, " + powerUpDataRecrodDictionary.Count + " power-ups");
	}

	public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
	{
		loadResponse = new LoadResponse();
		loadResponse.singleton = this;
		loadResponse.NotifyOfCompletion(loadComplete, success, message);
	}

	/// <summary>
	/// PowerUpDataEntry is a class, so changes made to perkDef are seen by the caller.
	/// </summary>
	private void ParsePowerData(string key, PowerUpDataEntry perkDef, JSONNode json_data)
	{
		perkDef.name = key;
		perkDef.displayStringID = json_data["displayStringID"];
		switch (key)
		{
			case PowerUpUpgrades.POWERUP_MAGNET_STRING:
				PowerUpUpgrades.ParseMagnet(perkDef, json_data);
				break;
			case PowerUpUpgrades.POWERUP_EARTH_STRING:
				PowerUpUpgrades.ParseEarth(perkDef, json_data);
				break;
			case PowerUpUpgrades.POWERUP_WIND_STRING:
				PowerUpUpgrades.ParseWind(perkDef, json_data);
				break;
			case PowerUpUpgrades.POWERUP_SCORE_DOUBLER:
				PowerUpUpgrades.ParseScoreDoubler(perkDef, json_data);
				break;
			case PowerUpUpgrades.POWERUP_COIN_DOUBLER:
				PowerUpUpgrades.ParseCoinDoubler(perkDef, json_data);
				break;
		}
	}
	
	/*--------------------------------------------------------------------------------------
	 * instance
	 *------------------------------------------------------------------------------------*/
	static private ClassAbilityData instance = null; 

	// PUBLIC METHODS
	public void AddPowerupSpawnData(PowerUpSpawnData pdata)
	{
		spawnData.Add(pdata);
	}

	// STATIC DICTIONARIES
	private static Dictionary<string, int> castMap;
	/// <summary>
	/// castMap and speedMap are static, shared across instances, and null until built.
	/// </summary>
	private static Dictionary<string, int> speedMap;
}
