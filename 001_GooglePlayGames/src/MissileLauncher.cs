using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class MissileLauncher : BaseMonoBehaviour
{
	/// <summary>
	/// Callers pass back the missile GameObject they were given.
	/// </summary>
	public delegate void ReturnToLauncherDelegate (GameObject missile);
	
	private const string MISSILE_PREFAB_PATH 		= "Attacker";
	private const string WIND_PREFAB_PATH 			= "Wind_boost";
	/// <summary>
	/// The {0} takes one element name, e.g. FIRE_MISSILE gives "Powerups/MissileElements/Fire".
	/// </summary>
	private const string MISSILE_ART_PATH 			= "Powerups/MissileElements/{0}";
	
	/// <summary>
	/// Element names used as resource folder names; they must match exactly, case included.
	/// </summary>
	private const string DARK_MISSILE 				= "DarkMagic";
	private const string EARTH_MISSILE 				= "Earth";
	private const string ELECTRIC_MISSILE 			= "Electric";
	private const string FIRE_MISSILE 				= "Fire";
	private const string TECH_MISSILE 				= "Tech";
	private const string WATER_MISSILE 				= "Water";
	private const string WIND_MISSILE 				= "Wind";
	
	public GameObject missile;
	MissileArt missileArt;
	MissileDefinition missileDef;
	GameObject[] childrenMissiles;
	TrackGlidewing parentGlidewing;
	string missile_type;
	string riderID;
	/// <summary>
	/// LIFO: the missile most recently returned is the next one handed out.
	/// </summary>
	Stack<GameObject> missilesStack;
	ReturnToLauncherDelegate returnCallback;
	/// <summary>
	/// Static and not readonly, so every launcher shares one value and any of them can change it.
	/// </summary>
	static int MAX_MISSILES = 0;
	
	public void Init (TrackGlidewing _parentGlidewing)
	{
	}
	
	public void SetupMissileType ()
	{
	}

	void SpawnMissiles (int number_of_missiles)
	{
	}
	
	public void FireMissile (TrackGlidewing parentObject)
	{
	}
	
	public void FireRemoteMissile (int observerID, TrackGlidewing parentObject)
	{
	}
	
	private void ReturnToLauncher (GameObject _missile)
	{
	}
}
