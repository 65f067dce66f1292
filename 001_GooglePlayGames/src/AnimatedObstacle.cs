using UnityEngine;

public class AnimatedObstacle : BaseMonoBehaviour, F_EventListener
{
	public const string CONTINUE_MOVING = "continuemoving";
	public const string DISABLE_ANIMATED_OBSTACLE = "disableAnimatedObstacle";

	public enum Axis
	{
		X_Axis,
		Y_Axis,
		Z_Axis,
	}

	/// <summary>
	/// Defaults: no reverse, X axis, zero offset, one unit of travel, fifty units before the rig
	/// animation triggers.
	/// </summary>
	public bool reverse = false;
	public bool stopWhenReachedDestination = false;
	public Axis axis = Axis.X_Axis;
	public float offset = 0;
	public float maxDistance = 1;
	public Transform mover;	
	/// <summary>
	/// Public and serialized but hidden from the inspector.
	/// </summary>
	[HideInInspector] public Transform player;
	private float newFloat;
	
	public bool hasRigAnimation = false;
	public float distanceToTriggerAnimation = 50;
	public string animationToPlay;
	private Animator rigAnimator;

	private bool playingAnimation = false;
	private bool playedAnimation = false;
	
	/// <summary>
	/// Starts at zero.
	/// </summary>
	[SerializeField] protected float speedPercent = 0;

	private bool continueMoving = false;

	/// <summary>
	/// New on an enum yields its zero value, the same as default.
	/// </summary>
	[SerializeField] protected MissileObstacleEffect destructionEffect = new MissileObstacleEffect();

	private void DisableAnimatedObstacle(EventParamsInfo epi)
	{
   	}
	
	public void ContinueMoving()
	{
	}
	
	/// <summary>
	/// Virtual; SplineAnimatedObstacle overrides it.
	/// </summary>
	protected virtual void Awake()                  
	{
	}
	
	/// <summary>
	/// Runs on every enable, while Awake runs only once per instance.
	/// </summary>
	void OnEnable()
	{
	}
	
	void Configure()
	{
	}

	void AddRigidBodies(Transform t = null)
	{   
	}
	
	void SetAtStart()
	{
	}

	/// <summary>
	/// Virtual; SplineAnimatedObstacle overrides it.
	/// </summary>
	protected virtual void Update()
	{
	}
	
	/// <summary>
	/// Editor only, drawn just while the object is selected.
	/// </summary>
	void OnDrawGizmosSelected()
	{
	}
}
