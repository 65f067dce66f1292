using UnityEngine;

public partial class ThrowableObstacle : BaseMonoBehaviour, F_EventListener
{
	public static readonly string JUMPED_OBSTACLE = FathomEventNames.GamePlayEvents.JUMPED_OBSTACLE;
	public static readonly string DUCKED_OBSTACLE = FathomEventNames.GamePlayEvents.DUCKED_OBSTACLE;
	public static readonly string OBSTACLE = FathomEventNames.GamePlayEvents.OBSTACLE;
	public static readonly string KILL_OBSTACLE = FathomEventNames.GamePlayEvents.KILL_OBSTACLE;
	public static readonly string DEACTIVATE_COLLIDER = FathomEventNames.GamePlayEvents.DEACTIVATE_COLLIDER;
	
	//Parent of top piece
	public Transform TopParent;
	
	//Override movement
	protected float upMovement = 20;
	protected float leftMovementRange = 10;
	protected float rightMovementRange = 10;
	protected float leftRotationAmountRange = 200;
	protected float rightRotationAmountRange = 200;
	protected float upRotationAmountRange = 200;
	
	protected GameObject throwerGO;
	
	protected bool hitObstacle = false;

	/// <summary>
	/// Private but serialized; it defaults to false.
	/// </summary>
	[SerializeField] private bool playerCanBounceOff = false;

	private ThrowObstacleDelegate throwObstacleOverride;

	protected void Start()
	{
		F_EventManager.AddListener(this);
		F_EventManager.AddListener(DEACTIVATE_COLLIDER, DeactivateColliders);
	}
	
	// When you have a obstacle that has custom throw movement.
	public void SetThrowObstacleOverrideMethod(ThrowObstacleDelegate overrideMethod)
	{
		throwObstacleOverride = overrideMethod;
	}
	
	/// <summary>
	/// Virtual, so subclasses can replace the throw.
	/// </summary>
	public virtual void ThrowObstacle (Vector3 forward, GameObject thrower)
	{
		if (hitObstacle)
			return;
		hitObstacle = true;
		throwerGO = thrower;
		F_EventManager.SendEvent(OBSTACLE, new EventParamsInfo(1) { sender = thrower });

		if (throwObstacleOverride != null)
		{
			throwObstacleOverride(forward, thrower);
			return;
		}

		// A racer that bounces off leaves the obstacle standing.
		if (playerCanBounceOff && thrower != null && thrower.CompareTag(DashConstants.PLAYER))
			return;

		DeactivateColliders(null);

		// The top piece, or the whole obstacle, flies up and off to a side, spinning.
		Transform thrown = TopParent != null ? TopParent : transform;
		Rigidbody body = thrown.GetComponent<Rigidbody>() ?? thrown.gameObject.AddComponent<Rigidbody>();
		body.velocity = forward * upMovement + Vector3.up * upMovement + Vector3.right * Random.Range(-leftMovementRange, rightMovementRange);
		thrown.Rotate(Random.Range(-upRotationAmountRange, upRotationAmountRange), Random.Range(-leftRotationAmountRange, rightRotationAmountRange), 0f);
	}
		
	public void ContinueMoving()
	{
		AnimatedObstacle animated = GetComponent<AnimatedObstacle>();
		if (animated != null)
			animated.ContinueMoving();
	}
	
	protected void PlayerContinuedPlaying(EventParamsInfo epi)
	{
		// The obstacle the racer crashed into no longer stands in its way.
		if (hitObstacle)
			DeactivateColliders(null);
		ContinueMoving();
	}
	
	protected void DeactivateColliders(EventParamsInfo epi)
	{
		// Sent as an event, it is meant for the obstacle that sent it.
		if (epi != null && epi.sender != null && epi.sender != gameObject)
			return;
		foreach (Collider obstacleCollider in GetComponentsInChildren<Collider>())
			obstacleCollider.enabled = false;
	}

	/// <summary>
	/// Virtual; KillObstacle and Obstacle override it.
	/// </summary>
	protected virtual void OnDestroy () 
	{
		F_EventManager.RemoveListener(this);
		base.OnDestroy();
	}
}
