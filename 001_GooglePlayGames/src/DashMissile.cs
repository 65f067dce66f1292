using System.Collections.Generic;
using UnityEngine;

public class DashMissile : BaseMonoBehaviour, F_EventListener
{
	/// <summary>
	/// A struct, so each handler gets its own copy of the hit data. The constructor has to assign
	/// every field.
	/// </summary>
	public struct MissileHitEvent
	{
		public GameObject target;
		public GameObject missile;
		public string missileType;
		public float slowPenalty;
		public float stunTime;
		public float recoveryTime;
		
		public MissileHitEvent (GameObject _target, GameObject _missile, string _missileType, float _slowPenalty, float _stunTime, float _recoveryTime)
		{
			target = _target;
			missile = _missile;
			missileType = _missileType;
			slowPenalty = _slowPenalty;
			stunTime = _stunTime;
			recoveryTime = _recoveryTime;
		}
	}
	
	public const string SETUP_MISSILE 			= "setupMissile";
	public const string SETUP_POOLED_MISSILE 	= "setupPooledMissile";
	public const string ATTACKER_SUCCESS 		= "attackerSuccess";
	public const string MISSILE_HIT_EVENT 		= "missileHitEvent";
	public const string DESTROYED_OBSTACLE 		= "missleDestroyedObstacle";
	public const string RIDER_STUNNED 			= "riderStunned";
	
	/// <summary>
	/// The string value differs from the constant's name; listeners match the value.
	/// </summary>
	public static readonly string HIT_BY_MISSILE 				= "hitByMagnet";
	
	/// <summary>
	/// Fallback lifetime, used alongside MissileDefinition.lifetime.
	/// </summary>
	const float DEFAULT_MISSILE_LIFE_TIME = 5f;
	
	
	public List<Transform> hitObjects; //contains objects that have been hit by the attacker
	
	/// <summary>
	/// Event names for toggling a missile on and off while it stays in the pool.
	/// </summary>
	public const string DISABLE_MISSILE = "disableMissile";
	public const string ENABLE_MISSILE = "enableMissile";
	
	/// <summary>
	/// Set by the launcher; handing the missile back through it lets the launcher reuse it.
	/// </summary>
	MissileLauncher.ReturnToLauncherDelegate returnToLauncherCallback;
	
	NetObserver _netObserver;
	
	public const string MISSILE_LAUNCHED = "missileLaunched";
	/// <summary>
	/// Static readonly, while its neighbours are const; both are read by the same string value.
	/// </summary>
	public static readonly string MISSILE_FIRED = "missileFired";
	
	private GameObject parentGlideWing;
	
	float timer;
	public string projectileType;
	
	/// <summary>
	/// The art and definition fields take the same kinds of objects that MissileArt carries.
	/// </summary>
	public MissileArt art;
	public MissileDefinition definition;

	public GameObject missileModel;
	public ParticleSystem explosion;
	public ParticleSystem missileLaunch;
	ParticleSystem coinExplosion;

	public string targetTag;
	
	bool collisionActive;

	/// <summary>
	/// Lets explosion logic tell whether this missile has already exploded.
	/// </summary>
	private bool exploded = false;
	
	/// <summary>
	/// Inspector tuning for the earth and tornado variants; private so only the prefab sets them.
	/// </summary>
	[SerializeField]
	private float earthMoveDistanceLimit;
	[SerializeField]
	private float tornadoRadius;
	[SerializeField]
	private float tornadoLerpTime;
	[SerializeField]
	private float tornadoTimeAfterHittingRacer;
	[SerializeField]
	private float tornadoStunTime;
	[SerializeField]
	private float tornadoRecoveryTime;
	
	private GameObject parentTrackGlidewingGO;
	private List<GameObject> tornadoGOList;
	private float slowPenalty;
	SplineMover spline_mover;
	private float accumulatedMoveDistance;
	
	[SerializeField]
	private HeightChanger heightChangee;
	
	void Awake ()
	{
	}

	void Start () {
	}
	void FixedUpdate () {
	}

	void CheckWindDistance ()
	{
	}

	/// <summary>
	/// A null col means there is no collider for the explosion to act on.
	/// </summary>
	void doExplode (Collider col = null)
	{
	}
	
	void SetTargetCollision (string targetTag)
	{
	}
	
	void PlayExplosionFX ()
	{
	}
	
	void OnTriggerEnter (Collider col)
	{
	}
	
	void DamageCollider (Collider collider)
	{
	}
	
	void DamageTrackGlideWing (Collider collider)
	{
	}
	
	void StubFunction (bool flag)
	{
	}
	
	void UpdateTimeToLive ()
	{
	}
	
	void SetupMissileEvent (EventParamsInfo epi)
	{
	}
	
	void EnableMissileEvent (EventParamsInfo epi)
	{
	}
	
	void DisableMissileEvent (EventParamsInfo epi)
	{
	}
	
	void SetupPooledMissile (EventParamsInfo epi)
	{
	}
	
	/// <summary>
	/// Unity calls this when the object is destroyed, including on scene unload.
	/// </summary>
	void OnDestroy ()
	{
	}
}
