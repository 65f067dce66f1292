/*
 * Moves a boss along a spline ahead of the player and counts the hits it takes. START_BOSS enables
 * it and starts an acceleration phase. Each FixedUpdate then sets the SplineMover's speed to the
 * player's forward speed plus an extra amount, and eases the boss toward a point ahead of the
 * player. Obstacle hits on this object and TAKE_DAMAGE events each call DoHit, which pushes that
 * point further ahead and lowers health; OnObstacle also posts BOSS_TOOK_DAMAGE or, once dead,
 * BOSS_DEAD. END_BOSS switches to the exit speed with the follow point at the player.
 */
using UnityEngine;

[RequireComponent(typeof(SplineMover))]
public class BossAI : BaseMonoBehaviour, F_EventListener
{
	/// <summary>
	/// Event names used through EventManager: the start and end triggers post START_BOSS and
	/// END_BOSS, BossCollider posts TAKE_DAMAGE, and BossArt and DashCameraLogic listen for
	/// BOSS_TOOK_DAMAGE and BOSS_DEAD.
	/// </summary>
	public const string START_BOSS = "startBoss";
	public const string END_BOSS = "endBoss";
	public const string BOSS_DEAD = "bossDead";
	public const string TAKE_DAMAGE = "takeDamage";
	public const string BOSS_TOOK_DAMAGE = "bossTookDamage";
	public const string PLAYER_CAUGHT_BOSS = "playerCaughtBoss";

	[SerializeField]
	private SplineMover splineMover;
	/// <summary>
	/// Lead distance along world forward, in front of the player, that the boss aims for once
	/// START_BOSS arrives; the working copy in currentTargetDistance then grows by 0.3 per hit.
	/// </summary>
	[SerializeField]
	private float targetDistanceInFrontOfPlayer;
	/// <summary>
	/// Peak extra speed over the player's forward speed; FixedUpdate scales it by accelerationCurve
	/// during the acceleration phase.
	/// </summary>
	[SerializeField]
	private float speedUpScalar;
	[SerializeField]
	private AnimationCurve accelerationCurve;
	/// <summary>
	/// Length in seconds of the acceleration phase; the curve is read at elapsed time divided by
	/// this.
	/// </summary>
	[SerializeField]
	private float accelerationTime;
	/// <summary>
	/// Extra speed used instead of the phases' value once END_BOSS has set exiting.
	/// </summary>
	[SerializeField]
	private float exitSpeedScalar;
	[SerializeField]
	private bool doSlowOverTime;
	[SerializeField]
	private float slowTime;
	[SerializeField]
	private float slowToThreshold;
	[SerializeField]
	private float playerCaughtThreshold;

	private float currentTargetDistance;
	private float currentSlowTime;

	private bool accelerating;
	private bool speedUp;
	private bool slowDown;
	private float currentAccelTime;
	/// <summary>
	/// Extra speed added to the player's forward speed each step; after acceleration ends it keeps
	/// the last value, the curve read at 1 or just past it times speedUpScalar.
	/// </summary>
	private float scaledSpeedUpScalar;
	private bool exiting;

	/// <summary>
	/// Hits the boss can take; Awake copies it into startingHealth, which DoHit counts down, so
	/// this value stays as configured.
	/// </summary>
	[SerializeField]
	private int hitsToDeath;
	private int startingHealth;
	private bool dead;
	
	// Use this for initialization
	void Awake()
	{
		// Because registration happens here, the handlers stay registered while the component is
		// disabled, which is how START_BOSS can switch it back on.
		RegisterEventListeners();
		startingHealth = hitsToDeath;
		dead = false;
	}

	void RegisterEventListeners()
	{
		EventManager.Instance.RegisterEventListener(START_BOSS, StartBossEvent);
		EventManager.Instance.RegisterEventListener(END_BOSS, EndBossEvent);
		EventManager.Instance.RegisterEventListener(GameManager.OBSTACLE_HIT, OnObstacle);
		EventManager.Instance.RegisterEventListener(TAKE_DAMAGE, OnTakeDamage);
	}

	// Update is called once per frame
	void FixedUpdate ()
	{
		Vector3 targetPos;

		if( speedUp )
		{
			if( accelerating )
			{
				// Inside FixedUpdate Unity returns the fixed step from Time.deltaTime, so this
				// counts fixed-step time.
				currentAccelTime += Time.deltaTime;

				// Example: accelerationTime 2 and speedUpScalar 4; one second in, the curve is
				// read at 0.5, and if it gives 0.5 there the boss runs 2 units/s faster than the
				// player.
				scaledSpeedUpScalar = accelerationCurve.Evaluate(currentAccelTime / accelerationTime) * speedUpScalar;

				if( currentAccelTime >= accelerationTime )
				{
					accelerating = false;
				}
			}
		}

		if( slowDown )
		{
			if( doSlowOverTime )
			{
				currentSlowTime += Time.deltaTime;

				scaledSpeedUpScalar = Mathf.Lerp(1, slowToThreshold, currentSlowTime / slowTime);

				if( currentSlowTime >= slowTime )
				{
					EventManager.Instance.PostEvent(PLAYER_CAUGHT_BOSS, EventAction.FireAndForget, new BossCaughtParamInfo(playerCaughtThreshold));
					slowDown = false;
				}
			}
		}

		// Applied after the phases above, so the exit speed replaces whatever they set this step.
		if( exiting )
		{
			scaledSpeedUpScalar = exitSpeedScalar;
		}

		// Speed is relative to the player: the player's current z speed plus the extra amount, so
		// an extra amount of 0 keeps pace.
		splineMover.speed = (GameManager.Instance.mPlayer.GetPlayerSpeed().z + scaledSpeedUpScalar);

		// Follow point: the player's position moved currentTargetDistance along world forward and
		// raised by the ability manager's height offset.
		targetPos = GameManager.Instance.mPlayer.transform.position + (Vector3.forward * currentTargetDistance);
		targetPos.y += AbilityActivationManager.Instance.heightOffset;

		// Each step closes 20% of the gap to the follow point; e.g. 10 units off becomes 8, then
		// 6.4, so the boss trails smoothly instead of snapping.
		float t = 0.2f;
		targetPos.x = Mathf.Lerp(transform.position.x, targetPos.x, t);
		targetPos.y = Mathf.Lerp(transform.position.y, targetPos.y, t);
		targetPos.z = Mathf.Lerp(transform.position.z, targetPos.z, t);
		transform.position = targetPos;

	}
	
	void StartBossEvent(EventParamsInfo epi)
	{
		// The boss rides from its start until BossEndTrigger stops it.
		enabled = true;
		splineMover.enabled = true;
		splineMover.speed = GameManager.Instance.mPlayer.GetPlayerSpeed().z;
		currentTargetDistance = targetDistanceInFrontOfPlayer;
		speedUp = true;
		accelerating = true;

		// NoNodeCallback is handed to the mover; when it runs, the speed-up phase stops and the
		// mover is disabled.
		splineMover.SetNodeCalledBack(NoNodeCallback);
	}

	void EndBossEvent(EventParamsInfo epi)
	{
		splineMover.enabled = true;
		// With no lead distance the follow point is the player's own position, plus the height
		// offset.
		currentTargetDistance = 0;
		speedUp = false;
		slowDown = false;
		slowTime = 0;
		exiting = true;
	}

	void OnObstacle(EventParamsInfo epi)
	{
		// Only obstacle hits whose sender is this boss object count.
		if( epi.sender == gameObject )
		{
			// dead reflects earlier hits only: the hit that takes health to 0 still posts
			// BOSS_TOOK_DAMAGE, and BOSS_DEAD comes with the next obstacle hit.
			if (!dead)
			{
				// healthLeft is read before DoHit lowers the count, so it equals the value DoHit
				// is about to leave: with 3 left, 2 is posted.
				EventManager.Instance.PostEvent(BOSS_TOOK_DAMAGE, EventAction.FireAndForget, new HealthParamInfo { healthLeft = startingHealth - 1 });
			}
			else
			{
				EventManager.Instance.PostEvent(BOSS_DEAD, EventAction.FireAndForget);
			}

			DoHit();

		}
	}

	void OnTakeDamage(EventParamsInfo epi)
	{
		// Any other payload type is ignored; each accepted event counts as exactly one hit.
		if( epi as TakeDamageParamInfo != null )
		{
			DoHit();
		}
	}

	void DoHit()
	{
		// Each hit moves the follow target 0.3 units further ahead of the player, and takes one
		// from its health (startingHealth counts down from hitsToDeath); at none it is dead.
		currentTargetDistance += .3f;
		startingHealth--;
		dead = startingHealth <= 0;
	}

	void NoNodeCallback()
	{
		speedUp = false;
		splineMover.enabled = false;
	}

	protected override void OnDestroy()
	{
		// Removes the same four handlers Awake added, before the base class's own teardown.
		EventManager.Instance.UnregisterEventListener(START_BOSS, StartBossEvent);
		EventManager.Instance.UnregisterEventListener(END_BOSS, EndBossEvent);
		EventManager.Instance.UnregisterEventListener(GameManager.OBSTACLE_HIT, OnObstacle);
		EventManager.Instance.UnregisterEventListener(TAKE_DAMAGE, OnTakeDamage);


		base.OnDestroy();
	}

}
