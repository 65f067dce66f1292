using UnityEngine;

/// <summary>
/// A glider racer on the track. It rides the SplineMover on its object, keeps the flags of its
/// moves (jumping, ducking...), its lap, the car leading the race and the distance it has covered,
/// and plays its rider's animations.
/// </summary>
public class TrackGlidewing : SimpleGlidewing, F_EventListener
{
	/// <summary>
	/// A glider's base speed, in world units per second.
	/// </summary>
	public const float FATHOM_SCALE = 60f;

	public int lap = 1;
	public GameObject LeadingCar;
	public PlayerInfo playerInfo;

	protected bool jumping;
	protected bool diving;
	protected bool ducking;
	protected bool boosting;
	protected bool isClimbing;
	protected bool isJumpingOffRamp;

	public bool IsJumping { get { return jumping; } }
	public bool IsDucking { get { return ducking; } }
	public bool IsBoosting { get { return boosting; } }

	/// <summary>
	/// The object holding the whole racer (this one).
	/// </summary>
	protected Transform racerContainer;
	protected SplineMover splineMover;

	private Vector3 lastPosition;
	private bool wasMoving;

	/// <summary>
	/// How far the racer has travelled since it started.
	/// </summary>
	public float Distance { get; private set; }

	protected override void Awake()
	{
		base.Awake();
		racerContainer = transform;
		splineMover = GetComponent<SplineMover>();
		rider = GetComponentInChildren<Animator>();
		// The racer's own moves, sent by it, set and clear its flags.
		ListenFor(GameManager.JUMP_START, epi => jumping |= epi.sender == gameObject);
		ListenFor(GameManager.JUMP_END, epi => jumping &= epi.sender != gameObject);
		ListenFor(GameManager.DUCK_START, epi => ducking |= epi.sender == gameObject);
		ListenFor(GameManager.DUCK_END, epi => ducking &= epi.sender != gameObject);
		ListenFor(GameManager.ACTIVATE_BOOST, epi => boosting |= epi.sender == gameObject);
		ListenFor(GameManager.DEACTIVATE_BOOST, epi => boosting &= epi.sender != gameObject);
	}

	protected override void Start()
	{
		base.Start();
		lastPosition = transform.position;
	}

	/// <summary>
	/// The racer's flags stop listening with it.
	/// </summary>
	protected override void OnDestroy()
	{
		F_Event.RemoveListener(this);
		base.OnDestroy();
	}

	protected override void Update()
	{
		base.Update();
		float delta = (transform.position - lastPosition).magnitude;
		lastPosition = transform.position;
		// Only the way ridden along the track counts, not the move onto it before the ride goes on
		// again: for the player, for its run too (the score, the stats, the challenge bar).
		bool ridden = wasMoving && splineMover != null && splineMover.moving;
		wasMoving = splineMover != null && splineMover.moving;
		if (!ridden)
			return;
		Distance += delta;
		if (CompareTag(DashConstants.PLAYER))
			F_EventManager.SendEvent(ScoreManager.DISTANCE_TRAVELED, new EventParamsInfo(delta) { sender = gameObject });
	}

	/// <summary>
	/// The racer's velocity in its own frame: z is its speed along the spline.
	/// </summary>
	public Vector3 GetPlayerSpeed()
	{
		return new Vector3(0f, 0f, splineMover.speed);
	}

	public void PlayAnimation(string animName)
	{
		rider.SetBool(animName, true);
	}

	public void StopPlayingAnimation(string animName)
	{
		rider.SetBool(animName, false);
	}

	/// <summary>
	/// The racer is out: its mover stops.
	/// </summary>
	public void GlidewingDeath()
	{
		splineMover.ComeToStop();
	}

	/// <summary>
	/// How long a jump or a duck lasts, in seconds.
	/// </summary>
	public float moveTime = 0.5f;

	/// <summary>
	/// A swipe up: the racer jumps, and lands moveTime later.
	/// </summary>
	public void Jump()
	{
		StartCoroutine(Move(GameManager.JUMP_START, GameManager.JUMP_END));
	}

	/// <summary>
	/// A swipe down: the racer ducks, and comes up moveTime later.
	/// </summary>
	public void Duck()
	{
		StartCoroutine(Move(GameManager.DUCK_START, GameManager.DUCK_END));
	}

	private System.Collections.IEnumerator Move(string start, string end)
	{
		F_EventManager.SendEvent(start, new EventParamsInfo { sender = gameObject });
		yield return new WaitForSeconds(moveTime);
		F_EventManager.SendEvent(end, new EventParamsInfo { sender = gameObject });
	}
}
