/*
 * Keeps a stack of inactive missiles for one racer and fires them. Init records the racer, picks
 * the element from the inventory's first usable ability, loads that element's art and the missile
 * prefab, and spawns MAX_MISSILES copies. Firing pops a missile, activates it and sends, in order,
 * SETUP_POOLED_MISSILE to reset it, SETUP_MISSILE to tie it to the racer with the return callback,
 * and MISSILE_FIRED. An exploding missile calls ReturnToLauncher, which deactivates it and pushes
 * it back for reuse.
 */
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class MissileLauncher : BaseMonoBehaviour
{
	public delegate void ReturnToLauncherDelegate (GameObject missile);
	
	private const string MISSILE_PREFAB_PATH 		= "Attacker";
	private const string WIND_PREFAB_PATH 			= "Wind_boost";
	private const string MISSILE_ART_PATH 			= "Powerups/MissileElements/{0}";
	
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
	Stack<GameObject> missilesStack;
	ReturnToLauncherDelegate returnCallback;
	/// <summary>
	/// Missiles made by Init; at zero the pool starts empty and grows by one missile for each fire
	/// while all are out.
	/// </summary>
	static int MAX_MISSILES = 0;
	
	public void Init (TrackGlidewing _parentGlidewing)
	{
		parentGlidewing = _parentGlidewing;
		riderID = _parentGlidewing.name;
		missilesStack = new Stack<GameObject>();
		childrenMissiles = new GameObject[0];
		// One delegate is kept, so every missile of this launcher returns here.
		returnCallback = ReturnToLauncher;
		SetupMissileType();
		SpawnMissiles(MAX_MISSILES);
	}
	
	/// <summary>
	/// The missile's element is the one of the rider's first usable ability, fire by default; its
	/// art comes from that element's folder.
	/// </summary>
	public void SetupMissileType ()
	{
		switch (InGameInventory.Instance.GetFirstUsableAbilityName())
		{
			case Ability.Death:			missile_type = DARK_MISSILE;		break;
			case Ability.Earth:			missile_type = EARTH_MISSILE;		break;
			case Ability.Electricity:	missile_type = ELECTRIC_MISSILE;	break;
			case Ability.Tech:			missile_type = TECH_MISSILE;		break;
			case Ability.Water:			missile_type = WATER_MISSILE;		break;
			case Ability.Wind:			missile_type = WIND_MISSILE;		break;
			default:					missile_type = FIRE_MISSILE;		break;
		}
		// For Water the path is Powerups/MissileElements/Water.
		missileArt = Resources.Load(string.Format(MISSILE_ART_PATH, missile_type), typeof(MissileArt)) as MissileArt;
		missileDef = missileArt != null ? missileArt.definition : null;
		// Only the wind element uses the wind prefab, and a prefab already set on the component is
		// kept.
		if (missile == null)
			missile = ((DashMissile)Resources.Load(missile_type == WIND_MISSILE ? WIND_PREFAB_PATH : MISSILE_PREFAB_PATH, typeof(DashMissile))).gameObject;
	}

	void SpawnMissiles (int number_of_missiles)
	{
		// New missiles join the list of all missiles made, which grows with the pool.
		List<GameObject> children = new List<GameObject>(childrenMissiles);
		for (int i = 0; i < number_of_missiles; i++)
		{
			GameObject spawned = (GameObject)Instantiate(missile, transform.position, transform.rotation);
			DashMissile dashMissile = spawned.GetComponent<DashMissile>();
			dashMissile.art = missileArt;
			// Art without a definition leaves the prefab's own definition in place.
			if (missileDef != null)
				dashMissile.definition = missileDef;
			dashMissile.projectileType = missile_type;
			// Spawned inactive, so a pooled missile neither shows nor collides until fired.
			spawned.SetActive(false);
			missilesStack.Push(spawned);
			children.Add(spawned);
		}
		childrenMissiles = children.ToArray();
	}
	
	/// <summary>
	/// The racer fires the next missile of the pool, spawning one when all are out.
	/// </summary>
	public void FireMissile (TrackGlidewing parentObject)
	{
		// A launcher fired before Init runs it with the firing racer.
		if (missilesStack == null)
			Init(parentObject);
		if (missilesStack.Count == 0)
			SpawnMissiles(1);

		GameObject fired = missilesStack.Pop();
		fired.SetActive(true);
		// The reset goes first, so SETUP_MISSILE's setup works on a fresh missile.
		F_EventManager.SendEvent(DashMissile.SETUP_POOLED_MISSILE, new EventParamsInfo(fired) { sender = parentObject.gameObject });
		EventParamsInfo setup = new EventParamsInfo(fired) { sender = parentObject.gameObject };
		setup.Add("type", missile_type).Add("returnCallback", returnCallback);
		F_EventManager.SendEvent(DashMissile.SETUP_MISSILE, setup);
		F_EventManager.SendEvent(DashMissile.MISSILE_FIRED, new EventParamsInfo(fired) { sender = parentObject.gameObject });
	}
	
	/// <summary>
	/// A missile another peer fired: the next one of the pool goes under the peer's observer ID.
	/// </summary>
	public void FireRemoteMissile (int observerID, TrackGlidewing parentObject)
	{
		if (missilesStack == null)
			Init(parentObject);
		if (missilesStack.Count == 0)
			SpawnMissiles(1);
		// Peek, not Pop: FireMissile pops this same missile after its observer ID is set.
		NetObserver observer = missilesStack.Peek().GetComponent<NetObserver>();
		if (observer != null)
			observer.observerID = observerID;
		FireMissile(parentObject);
	}
	
	private void ReturnToLauncher (GameObject _missile)
	{
		_missile.SetActive(false);
		_missile.transform.position = transform.position;
		// The check keeps a missile returned twice from entering the stack twice.
		if (!missilesStack.Contains(_missile))
			missilesStack.Push(_missile);
	}
}
