/*
 * Slides a mover along one local axis between offset and offset + maxDistance. It can also play a
 * rig animation once, when the player comes within distanceToTriggerAnimation. Awake picks the
 * mover, finds its animator and gives its colliders bodies. OnEnable finds the player and returns
 * the mover to its start, unless ContinueMoving asked it to keep its place. Update moves it every
 * frame, and the disable event reaches every animated obstacle and is filtered by sender.
 */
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

	public bool reverse = false;
	public bool stopWhenReachedDestination = false;
	public Axis axis = Axis.X_Axis;
	public float offset = 0;
	public float maxDistance = 1;
	public Transform mover;	
	[HideInInspector] public Transform player;
	private float newFloat;
	
	public bool hasRigAnimation = false;
	public float distanceToTriggerAnimation = 50;
	public string animationToPlay;
	private Animator rigAnimator;

	private bool playingAnimation = false;
	private bool playedAnimation = false;
	
	[SerializeField] protected float speedPercent = 0;

	private bool continueMoving = false;

	[SerializeField] protected MissileObstacleEffect destructionEffect = new MissileObstacleEffect();

	/// <summary>
	/// Sent by the obstacle to stop: it stops moving and is destroyed with its destruction effect.
	/// </summary>
	private void DisableAnimatedObstacle(EventParamsInfo epi)
	{
		// A null sender reaches every animated obstacle at once; any other sender reaches only its
		// own obstacle.
		if (epi.sender != null && epi.sender != gameObject)
			return;
		Obstacle obstacle = GetComponentInChildren<Obstacle>();
		if (obstacle != null)
			obstacle.Destruct(mover.forward, destructionEffect);
		// Switching the component off stops Update, so the mover halts where it is.
		enabled = false;
   	}
	
	/// <summary>
	/// continueMoving is set before enabling because enabling runs OnEnable, which would otherwise
	/// call SetAtStart; while it is set, the mover also never stops at its end.
	/// </summary>
	public void ContinueMoving()
	{
		continueMoving = true;
		enabled = true;
	}
	
	protected virtual void Awake()                  
	{
		base.Awake();
		F_EventManager.AddListener(DISABLE_ANIMATED_OBSTACLE, DisableAnimatedObstacle);
		Configure();
	}
	
	void OnEnable()
	{
		GameObject racer = GameObject.FindGameObjectWithTag(DashConstants.PLAYER);
		if (racer != null)
			player = racer.transform;
		if (!continueMoving)
			SetAtStart();
	}
	
	void Configure()
	{
		if (mover == null)
			mover = transform;
		rigAnimator = GetComponentInChildren<Animator>();
		AddRigidBodies();
	}

	/// <summary>
	/// A moving collider needs a body to set off triggers: every collider of the mover gets one.
	/// </summary>
	void AddRigidBodies(Transform t = null)
	{   
		if (t == null)
			t = mover;
		if (t.GetComponent<Collider>() != null && t.GetComponent<Rigidbody>() == null)
			t.gameObject.AddComponent<Rigidbody>();
		foreach (Transform child in t)
			AddRigidBodies(child);
	}
	
	void SetAtStart()
	{
		newFloat = offset;
		playingAnimation = false;
		playedAnimation = false;
		// Cleared here, so the next ordinary enable starts over from offset.
		continueMoving = false;
		SetMoverPosition();
	}

	private void SetMoverPosition()
	{
		Vector3 position = mover.localPosition;
		if (axis == Axis.X_Axis)
			position.x = newFloat;
		else if (axis == Axis.Y_Axis)
			position.y = newFloat;
		else
			position.z = newFloat;
		mover.localPosition = position;
	}

	protected virtual void Update()
	{
		// playedAnimation is cleared only by SetAtStart, so the animation plays at most once per
		// start.
		if (hasRigAnimation && !playedAnimation && rigAnimator != null && player != null
			&& (player.position - transform.position).magnitude < distanceToTriggerAnimation)
		{
			rigAnimator.Play(animationToPlay);
			playingAnimation = true;
			playedAnimation = true;
		}

		// The mover goes speedPercent of its travel a second, from offset to offset + maxDistance,
		// and back again unless it stops at the end.
		float step = speedPercent * maxDistance * Time.deltaTime;
		newFloat += reverse ? -step : step;
		// Example: offset 0, maxDistance 4, speedPercent 0.5 and a 0.1-second frame give a step of
		// 0.2; from 3.9 the value reaches 4.1, is clamped to 4, and then the mover turns back or
		// stops.
		if (newFloat >= offset + maxDistance || newFloat <= offset)
		{
			newFloat = Mathf.Clamp(newFloat, offset, offset + maxDistance);
			if (stopWhenReachedDestination && !continueMoving)
				enabled = false;
			else
				reverse = !reverse;
		}
		SetMoverPosition();
	}
	
	void OnDrawGizmosSelected()
	{
	}
}
