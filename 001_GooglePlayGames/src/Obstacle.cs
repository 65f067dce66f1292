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
	/// Keyed by Collider, so each collider holds at most one entry.
	/// </summary>
	private Dictionary<Collider, CollidedPlayer> collidedPlayersByCollider;
	
	private float distanceToPlayer;
	
	private float dot;
	
	public bool Breakable = false;	
	public bool BankerObstacle = false;	
	
	/// <summary>
	/// One constructor for a TrackGlidewing racer and one for a BossAI; fields for both kinds share
	/// this class.
	/// </summary>
	private class CollidedPlayer
	{		
		// Instantiate as trackGlidewing
		public CollidedPlayer(Transform _transform, TrackGlidewing _trackGlidewing, float _dotValue, float _distance)
		{
		}

		// Instantiate as boss
		public CollidedPlayer(Transform _transform, BossAI _boss, float _dotValue, float _distance)
		{
		}
		
		public Transform transform;
		public TrackGlidewing trackGlidewing;
		public BossAI boss;
		public bool collided;
		public bool grazed;
		public float dotValue;
		public float distance;
	}
	
	private Transform [] pieces;

	// Containers
	public GameObject breakableContainer;
	public GameObject breakableParticleContainer;
	public int [] breakingRewards;
	
	/// <summary>
	/// All three start false, as do Breakable and BankerObstacle.
	/// </summary>
	public bool Duckable = false;
	public bool Jumpable = false;
	public bool Turnable = false;
	private BoxCollider killCollider;

	/// <summary>
	/// Both radii start at zero, as does damageAmount.
	/// </summary>
	private float damageRadius = 0.0f;
	private float grazeRadius = 0.0f;
	public int damageAmount = 0;

	/// <summary>
	/// Created empty, so the list is never null on a new instance.
	/// </summary>
	[SerializeField] private List<ObstaclePart> breakableJoints = new List<ObstaclePart>();
    /// <summary>
    /// Starts true, and ChangeHitDirection sets it.
    /// </summary>
    private bool hitForward = true;
	[HideInInspector] public MissileObstacleEffect movingObstacleDestroyEffect = new MissileObstacleEffect();
	
	protected void Start()                  
	{
	}
	
	private void OnObstaclePartLoaded(EventParamsInfo epi)
	{	
	}
	
	public void ChangeHitDirection(bool forward)
	{
		hitForward = forward;	
	}
			
	private void CalculateCollision(CollidedPlayer cp)
	{	
	}

	private void HandleCollisionType(Transform player, TrackGlidewing tgw)
	{
	}

	private void RemoveCollidedPlayer(CollidedPlayer cp)
	{	
	}
	
	void OnTriggerEnter(Collider _collider) 
	{
	}

	void Update()
	{
	}

	void ResetCollision(EventParamsInfo epi)
	{
	}
	
	/// <summary>
	/// Editor only, drawn on every scene-view repaint whether or not the object is selected.
	/// </summary>
	void OnDrawGizmos() 
	{
	}
	
	void OnTriggerExit(Collider _collider) 
	{
	}
	
	/// <summary>
	/// Starts false.
	/// </summary>
	private bool thrown = false;
	
	/// <summary>
	/// When no effect is passed, SHRIEK is used.
	/// </summary>
	public void Destruct (Vector3 throwDirection, MissileObstacleEffect effect = MissileObstacleEffect.SHRIEK)
	{
	}

	protected override void OnDestroy () 
	{
	}
}
