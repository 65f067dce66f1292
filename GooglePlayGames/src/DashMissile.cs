/*
 * Flies a pooled missile fired by a racer and applies its hit. The launcher's SETUP_POOLED_MISSILE
 * event resets it, then SETUP_MISSILE ties it to its racer, target tag and return callback; each
 * listener checks that the event's value is this object, since every missile hears the same
 * events. FixedUpdate moves it at a multiple of the racer's speed and counts down its life, and a
 * trigger touch damages a racer of the other side or breaks an obstacle. doExplode runs once per
 * flight and hands the object back to the launcher, or destroys it when no callback is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class DashMissile : BaseMonoBehaviour, F_EventListener
{
	/// <summary>
	/// The data a hit reports in MISSILE_HIT_EVENT, sent with the struck racer as sender.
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
	
	public static readonly string HIT_BY_MISSILE 				= "hitByMagnet";
	
	/// <summary>
	/// Life used when the definition's lifetime is not positive.
	/// </summary>
	const float DEFAULT_MISSILE_LIFE_TIME = 5f;
	
	
	public List<Transform> hitObjects; //contains objects that have been hit by the attacker
	
	public const string DISABLE_MISSILE = "disableMissile";
	public const string ENABLE_MISSILE = "enableMissile";
	
	/// <summary>
	/// Set from SETUP_MISSILE; when it is null, doExplode destroys the missile instead of returning
	/// it.
	/// </summary>
	MissileLauncher.ReturnToLauncherDelegate returnToLauncherCallback;
	
	NetObserver _netObserver;
	
	public const string MISSILE_LAUNCHED = "missileLaunched";
	public static readonly string MISSILE_FIRED = "missileFired";
	
	private GameObject parentGlideWing;
	
	/// <summary>
	/// Seconds of flight left: set on pooled setup, cut short by a tornado hit, and the missile
	/// explodes when it reaches zero.
	/// </summary>
	float timer;
	public string projectileType;
	
	public MissileArt art;
	public MissileDefinition definition;

	public GameObject missileModel;
	public ParticleSystem explosion;
	public ParticleSystem missileLaunch;
	ParticleSystem coinExplosion;

	public string targetTag;
	
	/// <summary>
	/// True only while the missile may move and hit; cleared on explosion and by DISABLE_MISSILE.
	/// </summary>
	bool collisionActive;

	/// <summary>
	/// Keeps doExplode to one run per flight until SETUP_POOLED_MISSILE clears it.
	/// </summary>
	private bool exploded = false;
	
	/// <summary>
	/// Zero or less means no distance limit.
	/// </summary>
	[SerializeField]
	private float earthMoveDistanceLimit;
	/// <summary>
	/// A positive radius makes the missile a tornado: a racer hit shortens its life instead of
	/// exploding it, and caught racers are pulled in.
	/// </summary>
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
	/// <summary>
	/// Racers caught by this tornado, pulled by CheckWindDistance while they stay within the
	/// radius.
	/// </summary>
	private List<GameObject> tornadoGOList;
	/// <summary>
	/// Share of the target's speed a hit takes away, read from SETUP_MISSILE.
	/// </summary>
	private float slowPenalty;
	SplineMover spline_mover;
	/// <summary>
	/// Distance flown this flight, summed each physics step and reset on pooled setup.
	/// </summary>
	private float accumulatedMoveDistance;
	
	[SerializeField]
	private HeightChanger heightChangee;
	
	/// <summary>
	/// Listeners are added here, before any setup event can reach this missile, and stay until
	/// OnDestroy removes them.
	/// </summary>
	void Awake ()
	{
		base.Awake();
		if (hitObjects == null)
			hitObjects = new List<Transform>();
		tornadoGOList = new List<GameObject>();
		spline_mover = GetComponent<SplineMover>();
		_netObserver = GetComponent<NetObserver>();
		F_EventManager.AddListener(SETUP_MISSILE, SetupMissileEvent);
		F_EventManager.AddListener(SETUP_POOLED_MISSILE, SetupPooledMissile);
		F_EventManager.AddListener(ENABLE_MISSILE, EnableMissileEvent);
		F_EventManager.AddListener(DISABLE_MISSILE, DisableMissileEvent);
	}

	/// <summary>
	/// The element's art gives the missile its model, effects and definition.
	/// </summary>
	void Start () {
		if (art != null)
		{
			if (art.model != null)
				missileModel = art.model;
			if (art.explosion != null)
				explosion = art.explosion;
			if (art.missileLaunch != null)
				missileLaunch = art.missileLaunch;
			if (art.definition != null)
				definition = art.definition;
		}
		Transform coinEffect = transform.Find(MissileArt.COIN_EXPLOSION_NAME);
		if (coinEffect != null)
			coinExplosion = coinEffect.GetComponent<ParticleSystem>();
	}

	/// <summary>
	/// The missile flies ahead of its racer at relativeSpeed times the racer's speed, until it
	/// hits or its time runs out; an earth missile goes no further than its distance limit.
	/// </summary>
	void FixedUpdate () {
		if (!collisionActive || exploded || parentTrackGlidewingGO == null)
			return;

		SplineMover parentMover = parentTrackGlidewingGO.GetComponent<SplineMover>();
		// With relativeSpeed 1.5 and the racer at 20 the missile goes 30; a racer with no
		// SplineMover counts as moving at FATHOM_SCALE.
		float speed = (parentMover != null ? parentMover.speed : TrackGlidewing.FATHOM_SCALE) * definition.relativeSpeed;
		// A missile on a spline is carried by its mover; otherwise it goes straight along its
		// forward axis.
		if (spline_mover != null)
		{
			spline_mover.speed = speed;
		}
		else
		{
			transform.position += transform.forward * (speed * Time.deltaTime);
		}
		// Summed for both ways of moving, so the limit counts spline travel too.
		accumulatedMoveDistance += speed * Time.deltaTime;

		// Reaching the limit explodes the missile before the tornado pull and the lifetime are
		// handled this step.
		if (earthMoveDistanceLimit > 0 && accumulatedMoveDistance >= earthMoveDistanceLimit)
		{
			doExplode();
			return;
		}
		CheckWindDistance();
		UpdateTimeToLive();
	}

	/// <summary>
	/// A tornado keeps the racers it caught within its radius, pulling them to its middle.
	/// </summary>
	void CheckWindDistance ()
	{
		if (tornadoRadius <= 0)
			return;
		foreach (GameObject racer in tornadoGOList)
		{
			// A racer outside the radius stays listed but is left alone. The lerp factor is the
			// step's share of tornadoLerpTime, at most 1: with 0.5 and a 0.02 s step each step
			// closes 4 percent of the gap, and a lerp time of zero snaps the racer to the middle.
			if (racer != null && (racer.transform.position - transform.position).magnitude < tornadoRadius)
				racer.transform.position = Vector3.Lerp(racer.transform.position, transform.position, tornadoLerpTime > 0 ? Mathf.Clamp01(Time.deltaTime / tornadoLerpTime) : 1f);
		}
	}

	void doExplode (Collider col = null)
	{
		if (exploded)
			return;
		// Set first so a later hit or the timeout cannot run the explosion again.
		exploded = true;
		collisionActive = false;
		PlayExplosionFX();
		if (missileModel != null)
			missileModel.SetActive(false);
		// Only a collision passes a collider, so timeouts and the distance limit never place
		// heightChangee.
		if (col != null && definition.romperAIOnCollision && heightChangee != null)
		{
			heightChangee.transform.position = col.transform.position;
			heightChangee.Setup();
		}

		// The launcher's callback takes the missile back into its pool inactive.
		if (returnToLauncherCallback != null)
			returnToLauncherCallback(gameObject);
		else
			Destroy(gameObject);
	}
	
	void SetTargetCollision (string targetTag)
	{
		this.targetTag = targetTag;
	}
	
	void PlayExplosionFX ()
	{
		if (explosion != null)
			explosion.Play();
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (!collisionActive || exploded)
			return;
		DamageCollider(col);
	}
	
	/// <summary>
	/// A racer of the target's kind is hit and the missile explodes, a tornado going on for a
	/// while; an obstacle is destroyed.
	/// </summary>
	void DamageCollider (Collider collider)
	{
		// GetComponentInParent lets a hit on any child collider of a racer count for that racer.
		TrackGlidewing racer = collider.GetComponentInParent<TrackGlidewing>();
		if (racer != null)
		{
			// The firing racer, racers without the target tag and racers already hit this flight
			// are passed over, so each racer is struck at most once per flight.
			if (racer.gameObject == parentTrackGlidewingGO || !racer.gameObject.CompareTag(targetTag) || hitObjects.Contains(racer.transform))
				return;
			hitObjects.Add(racer.transform);
			DamageTrackGlideWing(collider);
			// A tornado keeps flying but lives at most tornadoTimeAfterHittingRacer more: with 3 s
			// left and that set to 1, it ends 1 s later.
			if (tornadoRadius > 0)
				timer = Mathf.Min(timer, tornadoTimeAfterHittingRacer);
			else if (definition.explodeOnCollision)
				doExplode(collider);
			return;
		}

		Obstacle obstacle = collider.GetComponentInParent<Obstacle>();
		// Each obstacle breaks once per flight; breaking it scores points, and explodes the
		// missile only when the definition says so.
		if (obstacle != null && !hitObjects.Contains(obstacle.transform))
		{
			hitObjects.Add(obstacle.transform);
			obstacle.Destruct(transform.forward, definition.collisionEffect);
			if (coinExplosion != null)
				coinExplosion.Play();
			F_EventManager.SendEvent(DESTROYED_OBSTACLE, new EventParamsInfo(obstacle.gameObject) { sender = parentTrackGlidewingGO });
			F_EventManager.SendEvent(ScoreManager.SCORING_EVENT, new EventParamsInfo().Add("amount", ScoreManager.Instance.pointsForEachObstacleBrokenWithBolaMissile));
			if (definition.explodeOnCollision)
				doExplode(collider);
		}
	}
	
	/// <summary>
	/// The racer hit loses slowPenalty of its speed, regaining it over its recovery; it is stunned
	/// for the definition's stun time (a tornado's for a tornado).
	/// </summary>
	void DamageTrackGlideWing (Collider collider)
	{
		GameObject target = collider.GetComponentInParent<TrackGlidewing>().gameObject;
		// A tornado uses its own stun and recovery; otherwise the first stunTime entry is used, or
		// no stun when the list is null or empty.
		float stunTime = tornadoRadius > 0 ? tornadoStunTime : (definition.stunTime != null && definition.stunTime.Count > 0 ? definition.stunTime[0] : 0f);
		float recoveryTime = tornadoRadius > 0 ? tornadoRecoveryTime : definition.riderEffectDuration;

		SplineMover mover = target.GetComponent<SplineMover>();
		if (mover != null)
		{
			float speed = mover.speed;
			// With slowPenalty 0.4 a racer at 20 drops to 12, its target speed is set back to 20,
			// and stun plus recovery is passed as the penalty duration.
			mover.speed = speed * (1f - slowPenalty);
			mover.SetAccelerationPenaltyDuration(stunTime + recoveryTime);
			mover.SetTargetSpeed(speed);
		}
		// Listed so CheckWindDistance can pull this racer.
		if (tornadoRadius > 0)
			tornadoGOList.Add(target);

		MissileHitEvent hit = new MissileHitEvent(target, gameObject, projectileType, slowPenalty, stunTime, recoveryTime);
		F_EventManager.SendEvent(MISSILE_HIT_EVENT, new EventParamsInfo(hit) { sender = target });
		F_EventManager.SendEvent(HIT_BY_MISSILE, new EventParamsInfo(1) { sender = target });
		if (stunTime > 0)
			F_EventManager.SendEvent(RIDER_STUNNED, new EventParamsInfo(stunTime) { sender = target });
		// The success event goes out from the firing racer, the others from the racer hit.
		F_EventManager.SendEvent(ATTACKER_SUCCESS, new EventParamsInfo(1) { sender = parentTrackGlidewingGO });
	}
	
	void StubFunction (bool flag)
	{
	}
	
	void UpdateTimeToLive ()
	{
		// Called from FixedUpdate, so the life counts down in physics steps.
		timer -= Time.deltaTime;
		if (timer <= 0)
			doExplode();
	}
	
	/// <summary>
	/// The launcher hands the missile (the event's value) to its racer (the sender), with the
	/// element, the way back to the launcher and the share of speed a hit takes.
	/// </summary>
	void SetupMissileEvent (EventParamsInfo epi)
	{
		// The as cast gives null for any other value, so the event is skipped unless it names this
		// missile.
		if (epi.value as GameObject != gameObject)
			return;
		parentTrackGlidewingGO = epi.sender;
		parentGlideWing = epi.sender;
		// A missing type keeps the projectileType the launcher set at spawn.
		projectileType = epi.GetString("type") ?? projectileType;
		returnToLauncherCallback = epi.GetParam<MissileLauncher.ReturnToLauncherDelegate>("returnCallback", returnToLauncherCallback);
		// Read with 1 as the fallback argument; the launcher's setup event adds only the type and
		// the return callback.
		slowPenalty = epi.GetFloat("slowPenalty", 1f);
		// A player's missile targets the AI tag, and any other racer's missile targets the player
		// tag.
		SetTargetCollision(parentGlideWing.CompareTag(DashConstants.PLAYER) ? DashConstants.AI : DashConstants.PLAYER);

		transform.position = parentGlideWing.transform.position;
		transform.rotation = parentGlideWing.transform.rotation;
		// The racer's SplineMover gives the spline and node this missile starts on.
		if (spline_mover != null)
		{
			SplineMover parentMover = parentGlideWing.GetComponent<SplineMover>();
			spline_mover.currentSpline = parentMover.currentSpline;
			spline_mover.currentNode = parentMover.currentNode;
		}
		if (missileLaunch != null)
			missileLaunch.Play();
		F_EventManager.SendEvent(MISSILE_LAUNCHED, new EventParamsInfo(this) { sender = parentGlideWing });
	}
	
	void EnableMissileEvent (EventParamsInfo epi)
	{
		if (epi.value as GameObject != gameObject)
			return;
		// An exploded missile stays off even when enabled again.
		collisionActive = !exploded;
		if (missileModel != null)
			missileModel.SetActive(!exploded);
	}
	
	void DisableMissileEvent (EventParamsInfo epi)
	{
		if (epi.value as GameObject != gameObject)
			return;
		collisionActive = false;
		if (missileModel != null)
			missileModel.SetActive(false);
	}
	
	/// <summary>
	/// A missile taken from the launcher's pool starts over.
	/// </summary>
	void SetupPooledMissile (EventParamsInfo epi)
	{
		if (epi.value as GameObject != gameObject)
			return;
		// Resets all state of one flight: the explosion guard, both hit lists, the distance and
		// the life; a lifetime of 0 gives 5 seconds.
		exploded = false;
		collisionActive = true;
		hitObjects.Clear();
		tornadoGOList.Clear();
		accumulatedMoveDistance = 0;
		timer = definition.lifetime > 0 ? definition.lifetime : DEFAULT_MISSILE_LIFE_TIME;
		if (missileModel != null)
			missileModel.SetActive(true);
	}
	
	void OnDestroy ()
	{
		// Drops this missile's event listeners and its callback into the launcher.
		F_EventManager.RemoveListener(this);
		returnToLauncherCallback = null;
		MarkAsDestroyed();
	}
}
