/*
 * Shows and hides a glider's visual effects and mirrors them on the other peers. Game events
 * arriving through ListenFor update state flags, move or toggle fxParent, or call PlayEffect.
 * PlayEffect applies RemotePlayEffect locally and sends the same call as an RPC, and
 * RemotePlayEffect turns an FXType byte into the effect object to switch. Terrain reports set a
 * water state that lapses after a number of frames unless renewed, and LateUpdate switches the
 * water spray only when that state changes, again locally and by RPC. Every effect is switched off
 * on enable, disable, race start and death.
 */
using UnityEngine;

/// <summary>
/// A request for one effect sent with PLAY_EFFECT. gameObject picks the glider it is meant for, or
/// any glider when it is null, and number_of_particles is used only as the ground hit emission
/// rate.
/// </summary>
public class FX_EVENT_PARAMS
{
	public FXManagement.FXType fxType;
	public bool active;
	public GameObject gameObject;
	public byte number_of_particles;

	public FX_EVENT_PARAMS(FXManagement.FXType _fxType, bool _active, GameObject _gameObject, byte _number_of_particles)
	{
		fxType = _fxType;
		active = _active;
		gameObject = _gameObject;
		number_of_particles = _number_of_particles;
	}
}

//-------------------------------------------------
public class FXManagement: NetMonoBehaviour, F_EventListener
{
	/// <summary>
	/// PlayEffect casts these to a byte for the RPC, so the numeric values are what the peers
	/// exchange, and each must fit in a byte.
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
		NONE, 		//0
		WATER 		//1
	}

	/// <summary>
	/// fxRoot is where fxParent returns to when OnSetFXParentParent gets no transform.
	/// </summary>
	[SerializeField] GameObject fxRoot;
	/// <summary>
	/// Moved and toggled as a whole by the two OnSetFXParent events.
	/// </summary>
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
	/// Counted in LateUpdate calls, so it is a number of frames, not seconds.
	/// </summary>
	private static int TERRAIN_COOLDOWN_TIME = 30;


	
	private TerrainType currentTerrain;
	/// <summary>
	/// Frames left before the terrain falls back to NONE; zero means no countdown is running.
	/// </summary>
	private int terrainCooldown = 0;
	public static readonly string PLAY_EFFECT = "PLAY_EFFECT";
	
	private TrackGlidewing trackGlidewing;
	
	bool jumping;
	bool isOnRamp;
	bool isMoving;


	public const string TERRAIN_STAY = "terrain";
	
	public const float GROUND_HEIGHT_THRESHOLD = 0.1f;
	
	/// <summary>
	/// Child of CoinCollectEffects used by the latest coin. It starts at 0, so with two or more
	/// children the first coin uses child 1.
	/// </summary>
	private int coinCollectEffectIndex;

	//-------------------------------------------------------
	protected override void Awake() 
	{
		base.Awake();
		trackGlidewing = GetComponentInParent<TrackGlidewing>();

		ListenFor(GameManager.RACE_START, OnGameStart);
		ListenFor(GameManager.JUMP_START, OnJumpStart);
		ListenFor(GameManager.JUMP_END, OnJumpEnd);
		ListenFor(GameManager.ACTIVATE_BOOST, OnBoostStart);
		ListenFor(GameManager.DEACTIVATE_BOOST, OnBoostEnd);
		ListenFor(SplineMover.START_SCROLL, OnScrollStart);
		ListenFor(SplineMover.STOP_SCROLL, OnScrollStop);
		ListenFor(GameManager.PLAYER_LOSE_RACE, OnDead);
		ListenFor(TERRAIN_STAY, OnTerrainStay);
		ListenFor(PLAY_EFFECT, PlayEffectEvent);
		ListenFor(PointsTracker.CHALLENGE_COMPLETED, OnChallengeCompleteBoost);
		ListenFor("OnSetFXParentActive", OnSetFXParentActive);
		ListenFor("OnSetFXParentParent", OnSetFXParentParent);

		// Replaces BoostExhaust before any effect plays. When the glider has its own wind boost
		// object, boost, partial boost, the coin effect choice and DeactiveAllFx all use it.
		AssignSpecializedWindBoostIfItExists();
	}
	
	//-------------------------------------------------
	protected override void OnDestroy()
	{
		// The base takes this listener's handlers off the event bus.
		base.OnDestroy();
	}
		
	//-------------------------------------------------
	private void OnEnable()
	{
		base.OnEnable();
		// Leaves no effect showing from before the object was switched off.
		DeactiveAllFx();
	}

	//-------------------------------------------------
	private void OnDisable()
	{
		base.OnDisable();
		DeactiveAllFx();
	}
	
	//-------------------------------------------------
	private void ActivateEffect(GameObject effectObj)
	{
		if (effectObj == null)
			return;

		effectObj.SetActive(true);
		// Only a particle system on the effect's own root object is played here.
		ParticleSystem particles = effectObj.GetComponent<ParticleSystem>();
		if (particles != null)
			particles.Play();
	}
	
	//-------------------------------------------------
	private void DeactivateEffect(GameObject effectObj)
	{
		if (effectObj != null)
			effectObj.SetActive(false);
	}
	
	//-------------------------------------------------
	private void OnSetFXParentActive(EventParamsInfo epi)
	{
		if (fxParent != null)
			fxParent.SetActive((bool)epi.value);
	}
	
	//-------------------------------------------------
	private void OnSetFXParentParent(EventParamsInfo epi)
	{
		// The effects follow the transform given, or the glider again when none is.
		if (fxParent != null)
			fxParent.transform.parent = epi.value as Transform ?? fxRoot.transform;
	}

	//-------------------------------------------------
	private void DeactiveAllFx()
	{
		// The particle system fields Magnet, HitGroundSystem and DuckFXSystem are left out of this
		// list; boostSpeedLines is a ParticleEmitter, so it is handled after the loop. Null
		// entries are skipped by DeactivateEffect.
		GameObject[] effects = { SpinningMagnet, Health, SuperBoost, SuperBoostExhaust, BoostExhaust, DamageState1, DamageState2,
			HitGround, Explosions, ObstacleBreakExplosion, OutOfFuelSmoke, OverWater, Splash, CoinCollectFXWithBoost,
			CoinCollectFXWithoutBoost, RomperFX, ThiefFX, DoublerFX, DuckFX, MissileLaunch, ArmorDamage, DefenderShield,
			CoinCollectEffects, ChallengeCompleteEffect };
		foreach (GameObject effect in effects)
			DeactivateEffect(effect);
		if (boostSpeedLines != null)
			DeactivateEffect(boostSpeedLines.gameObject);
	}
	
	//-------------------------------------------------
	public void OnGameStart(EventParamsInfo epi)
	{
		// Clears flags left from a previous race so that no water spray or jump state carries
		// over.
		DeactiveAllFx();
		currentTerrain = TerrainType.NONE;
		terrainCooldown = 0;
		jumping = false;
		isOnRamp = false;
		isMoving = false;
	}

	//-------------------------------------------------
	public void OnJumpStart(EventParamsInfo epi)
	{
		jumping = true;
		isOnRamp = false;
	}

	//-------------------------------------------------
	public void OnBoostStart(EventParamsInfo epi)
	{
		PlayEffect((byte)FXType.BOOST, true, 0);
	}

	//-------------------------------------------------
	public void OnBoostEnd(EventParamsInfo epi)
	{
		PlayEffect((byte)FXType.BOOST, false, 0);
	}

	//-------------------------------------------------
	public void OnScrollStart(EventParamsInfo epi)
	{
		isMoving = true;
	}

	//-------------------------------------------------
	public void OnScrollStop(EventParamsInfo epi)
	{
		isMoving = false;
	}

	//-------------------------------------------------
	public void OnDead(EventParamsInfo epi)
	{
		// Everything else goes off first, so the explosion is the only effect left on.
		DeactiveAllFx();
		PlayEffect((byte)FXType.EXPLOSION, true, 0);
	}

	//-------------------------------------------------
	public void OnJumpEnd(EventParamsInfo epi)
	{
		jumping = false;
		// The value 10 becomes the ground hit emission rate in RemotePlayEffect.
		PlayEffect((byte)FXType.HITGROUND, true, 10);
	}
	
	//-------------------------------------------------
	public void OnTerrainStay(EventParamsInfo epi)
	{
		// The terrain counts for TERRAIN_COOLDOWN_TIME frames after the glider was last over it.
		currentTerrain = (TerrainType)epi.value;
		terrainCooldown = TERRAIN_COOLDOWN_TIME;
	}

	//-------------------------------------------------
	private void LateUpdate()
	{
		// Each TERRAIN_STAY resets the countdown to 30. If no new report arrives, the 30th
		// LateUpdate after it brings the count to 0 and the terrain to NONE.
		if (terrainCooldown > 0)
		{
			terrainCooldown--;
			if (terrainCooldown == 0)
				currentTerrain = TerrainType.NONE;
		}
		// Runs every frame, so changes to isMoving and jumping also switch the spray without a new
		// terrain report.
		RefreshTerrainEffects();
	}
	
	//-------------------------------------------------
	private void RefreshTerrainEffects()
	{
		// Spray only while gliding low over water, not in a jump.
		bool overWater = currentTerrain == TerrainType.WATER && isMoving && !jumping;
		// The new state is compared with the spray's current state, so the RPC goes out only when
		// the spray must switch, not on every frame.
		if (OverWater == null || OverWater.activeSelf == overWater)
			return;

		RemoteRefreshTerrainEffects(overWater);
		SendRPC("RemoteRefreshTerrainEffects", true, overWater);
	}

	//-------------------------------------------------
	private void AssignSpecializedWindBoostIfItExists()
	{
		// A glider may carry its own wind boost, which then replaces the common one.
		if (trackGlidewing == null)
			return;

		// Find with a plain name searches only the glider's direct children.
		Transform windBoost = trackGlidewing.transform.Find("WindBoost");
		if (windBoost != null)
			BoostExhaust = windBoost.gameObject;
	}

	//-------------------------------------------------
	//-------------------------------------------------
	[NetCall] public void RemoteRefreshTerrainEffects(bool overWater)
	{
		// OverWater and Splash switch together here.
		if (overWater)
		{
			ActivateEffect(OverWater);
			ActivateEffect(Splash);
		}
		else
		{
			DeactivateEffect(OverWater);
			DeactivateEffect(Splash);
		}
	}
	
	//------------------------------------------------
	public void PlayEffectEvent(EventParamsInfo epi)
	{
		// Only the effects asked for this glider, or for none in particular.
		FX_EVENT_PARAMS fx = epi.value as FX_EVENT_PARAMS;
		// A value of any other type gives a null fx and is ignored.
		if (fx == null || (fx.gameObject != null && fx.gameObject != gameObject && (trackGlidewing == null || fx.gameObject != trackGlidewing.gameObject)))
			return;

		PlayEffect((byte)fx.fxType, fx.active, fx.number_of_particles);
	}
	
	//-------------------------------------------------
	public void OnChallengeCompleteBoost(EventParamsInfo epi)
	{
		PlayEffect((byte)FXType.CHALLENGE_COMPLETE_BOOST, true, 0);
	}
	
	
	//-------------------------------------------------
	//-------------------------------------------------
	[NetCall] public void RemotePlayEffect(byte FX_TYPE, bool on, byte number_of_particles)
	{
		GameObject effect = null;
		// A byte with no matching case leaves effect null, which both ActivateEffect and
		// DeactivateEffect ignore.
		switch ((FXType)FX_TYPE)
		{
		case FXType.MAGNET:
			effect = SpinningMagnet;
			// Magnet, a separate particle system, is started only when the effect turns on.
			if (on && Magnet != null)
				Magnet.Play();
			break;
		case FXType.HEALTH: effect = Health; break;
		case FXType.BOOST:
		// Partial and full boost share the exhaust object, and for both the speed lines follow the
		// on flag.
		case FXType.PARTIAL_BOOST:
			effect = BoostExhaust;
			if (boostSpeedLines != null)
				boostSpeedLines.gameObject.SetActive(on);
			break;
		case FXType.SUPER_BOOST:
			effect = SuperBoost;
			if (on) ActivateEffect(SuperBoostExhaust); else DeactivateEffect(SuperBoostExhaust);
			break;
		case FXType.DAMAGE_0:
			// Undamaged: no damage state shows.
			DeactivateEffect(DamageState1);
			DeactivateEffect(DamageState2);
			// Returns early because there is no single object for the common on/off step below.
			return;
		case FXType.DAMAGE_1: effect = DamageState1; break;
		case FXType.DAMAGE_2: effect = DamageState2; break;
		case FXType.HITGROUND:
			effect = HitGround;
			if (HitGroundSystem != null)
				HitGroundSystem.emissionRate = number_of_particles;
			break;
		case FXType.EXPLOSION: effect = Explosions; break;
		case FXType.OBSTACLE_BREAK_EXPLOSION: effect = ObstacleBreakExplosion; break;
		case FXType.OUT_OF_FUEL_SMOKE: effect = OutOfFuelSmoke; break;
		case FXType.COIN_COLLECT_FX:
			// The boost variant is chosen while the exhaust is showing.
			effect = BoostExhaust != null && BoostExhaust.activeSelf ? CoinCollectFXWithBoost : CoinCollectFXWithoutBoost;
			break;
		// Routed through the terrain method so that OVER_WATER also switches Splash; it then
		// returns, because that method has already done the switching.
		case FXType.OVER_WATER: RemoteRefreshTerrainEffects(on); return;
		case FXType.ROMPER: effect = RomperFX; break;
		case FXType.THIEF: effect = ThiefFX; break;
		case FXType.DOUBLER2X: effect = DoublerFX; break;
		case FXType.MISSILE_FIRED: effect = MissileLaunch; break;
		case FXType.DUCK_FX:
			effect = DuckFX;
			if (on && DuckFXSystem != null)
				DuckFXSystem.Play();
			break;
		case FXType.ARMOR_DAMAGE: effect = ArmorDamage; break;
		case FXType.DEFENDER_SHIELD: effect = DefenderShield; break;
		case FXType.COIN_COLLECT:
			// Each coin takes the next of the coin effects in turn, so quick coins do not cut each other off.
			if (CoinCollectEffects != null && CoinCollectEffects.transform.childCount > 0)
			{
				// With three children, successive coins use children 1, 2, 0, 1 and so on. The
				// parent is activated as well so that the child can show.
				coinCollectEffectIndex = (coinCollectEffectIndex + 1) % CoinCollectEffects.transform.childCount;
				CoinCollectEffects.SetActive(true);
				effect = CoinCollectEffects.transform.GetChild(coinCollectEffectIndex).gameObject;
			}
			break;
		case FXType.CHALLENGE_COMPLETE_BOOST: effect = ChallengeCompleteEffect; break;
		}

		if (on)
			ActivateEffect(effect);
		else
			DeactivateEffect(effect);
	}
	
	//-------------------------------------------------
	public void PlayEffect(byte FX_TYPE, bool on, byte number_of_particles)
	{
		// Here first, then on the other peers' twin of this glider.
		RemotePlayEffect(FX_TYPE, on, number_of_particles);
		// RemotePlayEffect is also the name the peers call, so its parameter list must match the
		// arguments sent here.
		SendRPC("RemotePlayEffect", true, FX_TYPE, on, number_of_particles);
	}
	
	
}
