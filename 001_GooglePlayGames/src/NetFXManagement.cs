using UnityEngine;

/// <summary>
/// Payload for one effect request: which effect, on or off, the object it concerns, and a particle
/// count.
/// </summary>
public class FX_EVENT_PARAMS
{
	public FXManagement.FXType fxType;
	public bool active;
	public GameObject gameObject;
	/// <summary>
	/// A byte, so the count ranges from 0 to 255.
	/// </summary>
	public byte number_of_particles;

	public FX_EVENT_PARAMS(FXManagement.FXType _fxType, bool _active, GameObject _gameObject, byte _number_of_particles)
	{
		
	}
}

//-------------------------------------------------
public class FXManagement: NetMonoBehaviour, F_EventListener
{
	/// <summary>
	/// RemotePlayEffect and PlayEffect take the effect type as a byte. Values must stay below 256
	/// and must not change, since both ends of a networked call need to agree.
	/// </summary>
	public enum FXType
	{
		MAGNET = 0, 				//0
		HEALTH = 1,					//1
		BOOST = 2,					//2
		SUPER_BOOST = 3,			//3
		DAMAGE_0 = 4,				//4
		DAMAGE_1 = 5,				//5
		DAMAGE_2 = 6,				//6
		HITGROUND = 7,					//7
		EXPLOSION = 8,				//8
		/// <summary>
		/// From here the values are implicit, continuing from 8. Inserting a member above shifts
		/// every later value and leaves the trailing numbers wrong.
		/// </summary>
		OBSTACLE_BREAK_EXPLOSION,	//9
		OUT_OF_FUEL_SMOKE,			//10
		COIN_COLLECT_FX,					//11
		OVER_WATER,					//12
		ROMPER,						//13
		THIEF,						//14
		DOUBLER2X,					//15
		MISSILE_FIRED,				//16
		DUCK_FX, 					//17
		ARMOR_DAMAGE, 				//18
		PARTIAL_BOOST, 				//19
		DEFENDER_SHIELD, 			//20
        COIN_COLLECT,				//21
		CHALLENGE_COMPLETE_BOOST 	//22
	}

	public enum TerrainType
	{
		/// <summary>
		/// Only NONE and WATER exist. The remote terrain refresh carries this as a single bool.
		/// </summary>
		NONE, 		//0
		WATER 		//1
	}

	/// <summary>
	/// Private but serialized, so these are set in the inspector and hidden from other scripts.
	/// </summary>
	[SerializeField] GameObject fxRoot;
	[SerializeField] GameObject fxParent;
	
	// Effects
	public GameObject SpinningMagnet;
	public ParticleSystem Magnet;
	public GameObject Health;
	public GameObject SuperBoost;
	public GameObject SuperBoostExhaust;
	public GameObject BoostExhaust;
	public GameObject DamageState1;
	public GameObject DamageState2;
	public GameObject HitGround;
	public ParticleSystem HitGroundSystem;
	public GameObject Explosions;
	public GameObject ObstacleBreakExplosion;
	public GameObject OutOfFuelSmoke;
	public GameObject OverWater;
	public GameObject Splash;
	/// <summary>
	/// Uses the legacy ParticleEmitter rather than ParticleSystem, so it is driven through the
	/// older particle API.
	/// </summary>
	public ParticleEmitter boostSpeedLines;
	public GameObject CoinCollectFXWithBoost;
	public GameObject CoinCollectFXWithoutBoost;
	public GameObject RomperFX;
	public GameObject ThiefFX;
	public GameObject DoublerFX;
	public GameObject DuckFX;
	public ParticleSystem DuckFXSystem;
	public GameObject MissileLaunch;
	public GameObject ArmorDamage;
	public GameObject DefenderShield;
	public GameObject CoinCollectEffects;
	public GameObject ChallengeCompleteEffect;


	/// <summary>
	/// Static and not readonly, so a change at run time applies to every instance.
	/// </summary>
	private static int TERRAIN_COOLDOWN_TIME = 30;


	
	private TerrainType currentTerrain;
	private int terrainCooldown = 0;
	public static readonly string PLAY_EFFECT = "PLAY_EFFECT";
	
	private TrackGlidewing trackGlidewing;
	
	bool jumping;
	bool isOnRamp;
	bool isMoving;


	/// <summary>
	/// Event name. Listeners must use this exact string.
	/// </summary>
	public const string TERRAIN_STAY = "terrain";
	
	public const float GROUND_HEIGHT_THRESHOLD = 0.1f;
	
	private int coinCollectEffectIndex;

	//-------------------------------------------------------
	protected override void Awake() 
	{
	}
	
	//-------------------------------------------------
	protected override void OnDestroy()
	{
	}
		
	//-------------------------------------------------
	private void OnEnable()
	{
	}

	//-------------------------------------------------
	private void OnDisable()
	{
	}
	
	//-------------------------------------------------
	private void ActivateEffect(GameObject effectObj)
	{
	}
	
	//-------------------------------------------------
	private void DeactivateEffect(GameObject effectObj)
	{
	}
	
	//-------------------------------------------------
	private void OnSetFXParentActive(EventParamsInfo epi)
	{
	}
	
	//-------------------------------------------------
	private void OnSetFXParentParent(EventParamsInfo epi)
	{
	}

	//-------------------------------------------------
	private void DeactiveAllFx()
	{
	}
	
	//-------------------------------------------------
	public void OnGameStart(EventParamsInfo epi)
	{
	}

	//-------------------------------------------------
	public void OnJumpStart(EventParamsInfo epi)
	{
	}

	//-------------------------------------------------
	public void OnBoostStart(EventParamsInfo epi)
	{
	}

	//-------------------------------------------------
	public void OnBoostEnd(EventParamsInfo epi)
	{
	}

	//-------------------------------------------------
	public void OnScrollStart(EventParamsInfo epi)
	{
	}

	//-------------------------------------------------
	public void OnScrollStop(EventParamsInfo epi)
	{
	}

	//-------------------------------------------------
	public void OnDead(EventParamsInfo epi)
	{
	}

	//-------------------------------------------------
	public void OnJumpEnd(EventParamsInfo epi)
	{
	}
	
	//-------------------------------------------------
	public void OnTerrainStay(EventParamsInfo epi)
	{
	}

	//-------------------------------------------------
	private void LateUpdate()
	{
	}
	
	//-------------------------------------------------
	private void RefreshTerrainEffects()
	{
	}

	//-------------------------------------------------
	private void AssignSpecializedWindBoostIfItExists()
	{
	}

	//-------------------------------------------------
	//-------------------------------------------------
	[NetCall] public void RemoteRefreshTerrainEffects(bool overWater)
	{
	}
	
	//------------------------------------------------
	public void PlayEffectEvent(EventParamsInfo epi)
	{

	}
	
	//-------------------------------------------------
	public void OnChallengeCompleteBoost(EventParamsInfo epi)
	{
	}
	
	
	//-------------------------------------------------
	//-------------------------------------------------
	[NetCall] public void RemotePlayEffect(byte FX_TYPE, bool on, byte number_of_particles)
	{
	}
	
	//-------------------------------------------------
	public void PlayEffect(byte FX_TYPE, bool on, byte number_of_particles)
	{

	}
	
	
}
