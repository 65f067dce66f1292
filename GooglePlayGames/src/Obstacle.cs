/*
 * Turns a racer's or boss's pass through the obstacle's trigger into a hit, a graze or a near
 * miss. OnTriggerEnter records each entering collider. Update re-measures every recorded one each
 * frame through CalculateCollision. OnTriggerExit forgets it, reporting a near miss for a racer
 * never hit. A racer's hit is dodged, smashed through or taken in HandleCollisionType; a boss's
 * hit breaks the obstacle. Destruct breaks it into the parts that registered through the
 * part-loaded event, or throws it whole.
 */
using UnityEngine;
using System.Collections.Generic;

public class Obstacle : ThrowableObstacle 
{	
	public const string HIT_SMALL = "hitsmall";
	public const string HIT_MED = "hitmed";
	public const string HIT_LARGE = "hitlarge";
	public const string COLLIDE_ANY = "collideObstacleAny";
	public const string RESET_OBSTACLE_COLLISION = "reset_obstacle_collision";
	public const string NEARMISS_EVENT = "NearMiss";
	public const string BREAKER_OBSTACLE_SMASH_EVENT = "BREAKER_OBSTACLE_SMASH_EVENT";
	public const string BANKER_OBSTACLE_SMASH_EVENT = "BANKER_OBSTACLE_SMASH_EVENT";
	public const string KNOCKED_OFF_EVENT = "ObstacleKnockedOff";
	public const string GRAZED_OBSTACLE = "GrazedObstacle";

	/// <summary>
	/// One entry per collider inside the trigger. Keying by collider means a second enter while
	/// still inside adds nothing.
	/// </summary>
	private Dictionary<Collider, CollidedPlayer> collidedPlayersByCollider;
	
	private float distanceToPlayer;
	
	private float dot;
	
	public bool Breakable = false;	
	public bool BankerObstacle = false;	
	
	/// <summary>
	/// A racer or boss inside the trigger, with its latest measurements and whether it has been hit
	/// or grazed since it entered or since the last reset.
	/// </summary>
	private class CollidedPlayer
	{		
		// Instantiate as trackGlidewing
		public CollidedPlayer(Transform _transform, TrackGlidewing _trackGlidewing, float _dotValue, float _distance)
		{
			transform = _transform;
			trackGlidewing = _trackGlidewing;
			dotValue = _dotValue;
			distance = _distance;
		}

		// Instantiate as boss
		public CollidedPlayer(Transform _transform, BossAI _boss, float _dotValue, float _distance)
		{
			transform = _transform;
			boss = _boss;
			dotValue = _dotValue;
			distance = _distance;
		}
		
		public Transform transform;
		public TrackGlidewing trackGlidewing;
		public BossAI boss;
		public bool collided;
		public bool grazed;
		public float dotValue;
		public float distance;
	}
	
	/// <summary>
	/// Every transform under the breakable container, the container itself included; empty when
	/// there is no container.
	/// </summary>
	private Transform [] pieces;

	// Containers
	public GameObject breakableContainer;
	public GameObject breakableParticleContainer;
	public int [] breakingRewards;
	
	public bool Duckable = false;
	public bool Jumpable = false;
	public bool Turnable = false;
	private BoxCollider killCollider;

	private float damageRadius = 0.0f;
	private float grazeRadius = 0.0f;
	public int damageAmount = 0;

	[SerializeField] private List<ObstaclePart> breakableJoints = new List<ObstaclePart>();
    private bool hitForward = true;
	[HideInInspector] public MissileObstacleEffect movingObstacleDestroyEffect = new MissileObstacleEffect();
	
	protected void Start()                  
	{
		base.Start();
		collidedPlayersByCollider = new Dictionary<Collider, CollidedPlayer>();
		F_EventManager.AddListener(ObstaclePart.OBSTACLE_PART_LOADED, OnObstaclePartLoaded);
		F_EventManager.AddListener(RESET_OBSTACLE_COLLISION, ResetCollision);

		// A racer is hit within half the obstacle's width of its middle, and grazes it within the
		// whole width.
		damageRadius = transform.localScale.x * 0.5f;
		// Example: an x scale of 4 gives a hit within 2 units sideways and a graze within 4.
		grazeRadius = damageRadius * 2.0f;

		pieces = breakableContainer != null ? breakableContainer.GetComponentsInChildren<Transform>(true) : new Transform[0];
		// The broken pieces and their particles stay hidden until Destruct shows them.
		if (breakableContainer != null)
			breakableContainer.SetActive(false);
		if (breakableParticleContainer != null)
			breakableParticleContainer.SetActive(false);
	}
	
	private void OnObstaclePartLoaded(EventParamsInfo epi)
	{	
		ObstaclePart part = epi.sender != null ? epi.sender.GetComponent<ObstaclePart>() : null;
		// The part-loaded event reaches every obstacle; only the obstacle the part sits under
		// takes it, and only once.
		if (part != null && part.GetComponentInParent<Obstacle>() == this && !breakableJoints.Contains(part))
			breakableJoints.Add(part);
	}
	
	public void ChangeHitDirection(bool forward)
	{
		hitForward = forward;	
	}
			
	private void CalculateCollision(CollidedPlayer cp)
	{	
		Vector3 offset = cp.transform.position - transform.position;
		// Only the world x distance counts, so a racer straight ahead or behind measures zero
		// however far along the track it is.
		cp.distance = Mathf.Abs(offset.x);
		cp.dotValue = Vector3.Dot(hitForward ? transform.forward : transform.forward * -1f, offset);
		distanceToPlayer = cp.distance;
		dot = cp.dotValue;

		// Measurements stay current even after a hit. A racer is hit at most once until it leaves
		// or a reset, and no racer is hit once the obstacle is thrown or broken.
		if (cp.collided || hitObstacle)
			return;

		// The hit test comes first, so a racer within damageRadius is not counted as grazing on
		// that frame. A racer that grazed can still be hit later.
		if (cp.distance <= damageRadius)
		{
			cp.collided = true;
			if (cp.boss != null)
			{
				// A boss smashes through: the hit is its damage.
				F_EventManager.SendEvent(GameManager.OBSTACLE_HIT, new EventParamsInfo(damageAmount) { sender = cp.boss.gameObject });
				Destruct(cp.transform.forward);
			}
			else
			{
				HandleCollisionType(cp.transform, cp.trackGlidewing);
			}
		}
		else if (!cp.grazed && cp.distance <= grazeRadius)
		{
			cp.grazed = true;
			F_EventManager.SendEvent(GRAZED_OBSTACLE, new EventParamsInfo(1) { sender = cp.transform.gameObject });
		}
	}

	/// <summary>
	/// What a racer meeting the obstacle gets: nothing if it jumps a jumpable one or ducks a
	/// duckable one, the breaking rewards if it boosts through a breakable one; otherwise it is
	/// hit, takes the obstacle's damage and stumbles, its speed knocked to nothing and regained.
	/// </summary>
	private void HandleCollisionType(Transform player, TrackGlidewing tgw)
	{
		GameObject racer = player.gameObject;
		// The checks run jump, then duck, then boost: a jumping racer on an obstacle that is both
		// jumpable and breakable counts as a jump, not a smash.
		if (Jumpable && tgw.IsJumping)
		{
			F_EventManager.SendEvent(JUMPED_OBSTACLE, new EventParamsInfo(1) { sender = racer });
			return;
		}
		if (Duckable && tgw.IsDucking)
		{
			F_EventManager.SendEvent(DUCKED_OBSTACLE, new EventParamsInfo(1) { sender = racer });
			return;
		}
		if ((Breakable || BankerObstacle) && tgw.IsBoosting)
		{
			Destruct(player.forward);
			F_EventManager.SendEvent(BankerObstacle ? BANKER_OBSTACLE_SMASH_EVENT : BREAKER_OBSTACLE_SMASH_EVENT, new EventParamsInfo(1) { sender = racer });
			F_EventManager.SendEvent(ScoreManager.SCORING_EVENT, new EventParamsInfo().Add("amount", ScoreManager.Instance.pointsForEachBreakerBroken));
			// The rewards are coins, counted as coins taken on the track.
			foreach (int reward in breakingRewards)
			{
				// Each reward is sent as both quantity and value as it stands, not passed through
				// the class abilities as a collected coin's value is.
				F_EventManager.SendEvent(Collectible.COIN_QUANTITY_COLLECTED_IN_GAMEPLAY, new EventParamsInfo(reward) { sender = racer });
				F_EventManager.SendEvent(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY, new EventParamsInfo(reward) { sender = racer });
			}
			return;
		}

		EventParamsInfo hit = new EventParamsInfo(damageAmount) { sender = racer };
		F_EventManager.SendEvent(COLLIDE_ANY, hit);
		// Damage picks the hit size: 1 or less is small, 2 is medium, 3 or more is large.
		F_EventManager.SendEvent(damageAmount <= 1 ? HIT_SMALL : damageAmount == 2 ? HIT_MED : HIT_LARGE, hit);
		F_EventManager.SendEvent(GameManager.OBSTACLE_HIT, hit);
		F_EventManager.SendEvent(DashConstants.GLIDER_TAKE_DAMAGE, hit);

		SplineMover mover = racer.GetComponent<SplineMover>();
		if (mover != null)
		{
			float speed = mover.speed;
			mover.speed = 0;
			mover.SetTargetSpeed(speed);
		}

		// The racer is named as thrower, so a base set to let the player bounce off leaves the
		// obstacle standing for the player.
		ThrowObstacle(player.forward, racer);
		F_EventManager.SendEvent(KNOCKED_OFF_EVENT, new EventParamsInfo(1) { sender = racer });
	}

	private void RemoveCollidedPlayer(CollidedPlayer cp)
	{	
		// Returning right after the removal keeps the dictionary from being enumerated after it
		// has changed, which would throw.
		foreach (KeyValuePair<Collider, CollidedPlayer> entry in collidedPlayersByCollider)
		{
			if (entry.Value == cp)
			{
				collidedPlayersByCollider.Remove(entry.Key);
				return;
			}
		}
	}
	
	void OnTriggerEnter(Collider _collider) 
	{
		if (collidedPlayersByCollider.ContainsKey(_collider))
			return;

		TrackGlidewing tgw = _collider.GetComponent<TrackGlidewing>();
		// A collider carrying a TrackGlidewing is treated as a racer even if it also has a BossAI.
		BossAI boss = tgw == null ? _collider.GetComponent<BossAI>() : null;
		if (tgw == null && boss == null)
			return;

		Vector3 offset = _collider.transform.position - transform.position;
		CollidedPlayer cp = tgw != null
			? new CollidedPlayer(tgw.transform, tgw, Vector3.Dot(transform.forward, offset), Mathf.Abs(offset.x))
			: new CollidedPlayer(boss.transform, boss, Vector3.Dot(transform.forward, offset), Mathf.Abs(offset.x));
		collidedPlayersByCollider.Add(_collider, cp);
		CalculateCollision(cp);
	}

	void Update()
	{
		if (collidedPlayersByCollider == null || collidedPlayersByCollider.Count == 0)
			return;
		// Iterates a copy, since RemoveCollidedPlayer deletes entries during the loop.
		foreach (CollidedPlayer cp in new List<CollidedPlayer>(collidedPlayersByCollider.Values))
		{
			if (cp.transform == null)
				RemoveCollidedPlayer(cp);
			else
				CalculateCollision(cp);
		}
	}

	void ResetCollision(EventParamsInfo epi)
	{
		// Racers still inside may be hit or graze again. hitObstacle is left as it is, so a thrown
		// or broken obstacle stays harmless.
		foreach (CollidedPlayer cp in collidedPlayersByCollider.Values)
		{
			cp.collided = false;
			cp.grazed = false;
		}
	}
	
	void OnDrawGizmos() 
	{
	}
	
	void OnTriggerExit(Collider _collider) 
	{
		CollidedPlayer cp;
		if (!collidedPlayersByCollider.TryGetValue(_collider, out cp))
			return;
		// A racer that passed without being hit had a near miss.
		if (!cp.collided && cp.trackGlidewing != null)
			F_EventManager.SendEvent(NEARMISS_EVENT, new EventParamsInfo(1) { sender = cp.transform.gameObject });
		RemoveCollidedPlayer(cp);
	}
	
	private bool thrown = false;
	
	public void Destruct (Vector3 throwDirection, MissileObstacleEffect effect = MissileObstacleEffect.SHRIEK)
	{
		if (thrown)
			return;
		thrown = true;
		movingObstacleDestroyEffect = effect;

		// An obstacle with breakable parts comes apart; one without is thrown whole.
		if (breakableJoints.Count == 0 && pieces.Length == 0)
		{
			// Since pieces holds the container itself, only an obstacle with neither a container
			// nor listed parts gets here. With a null thrower, the bounce-off rule in
			// ThrowObstacle never keeps it standing.
			ThrowObstacle(throwDirection, null);
			return;
		}
		// Set directly because this path skips ThrowObstacle, so later collisions are ignored.
		hitObstacle = true;
		DeactivateColliders(null);
		if (breakableContainer != null)
			breakableContainer.SetActive(true);
		if (breakableParticleContainer != null)
		{
			breakableParticleContainer.SetActive(true);
			foreach (ParticleSystem particles in breakableParticleContainer.GetComponentsInChildren<ParticleSystem>())
				particles.Play();
		}
		foreach (ObstaclePart part in breakableJoints)
		{
			part.useEffectOverride = true;
			part.effectOverride = effect;
			part.Throw(throwDirection);
		}
	}

	protected override void OnDestroy () 
	{
		if (collidedPlayersByCollider != null)
			collidedPlayersByCollider.Clear();
		base.OnDestroy();
	}
}
