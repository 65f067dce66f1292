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

	protected void Start()
	{
	}
	
	// When you have a obstacle that has custom throw movement.
	public void SetThrowObstacleOverrideMethod(ThrowObstacleDelegate overrideMethod)
	{
	}
	
	/// <summary>
	/// Virtual, so subclasses can replace the throw.
	/// </summary>
	public virtual void ThrowObstacle (Vector3 forward, GameObject thrower)
	{
	}
		
	public void ContinueMoving()
	{
	}
	
	protected void PlayerContinuedPlaying(EventParamsInfo epi)
	{
	}
	
	protected void DeactivateColliders(EventParamsInfo epi)
	{
	}

	/// <summary>
	/// Virtual; KillObstacle and Obstacle override it.
	/// </summary>
	protected virtual void OnDestroy () 
	{
	}
}
