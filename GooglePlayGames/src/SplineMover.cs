/*
 * Moves a racer along splines of Node objects and holds its speed, lane-change and revive state.
 * Start makes sure a Spline exists on the object and begins path recording. Scrolling, stopping
 * and dead ends switch moving together with the speed label and obstacle physics. SetTargetSpeed
 * records the speed to approach and may grant invincibility or a revive after a crash. AdjustSpeed
 * eases actualMoveSpeed toward that target, and ApplyRotation turns toward a look offset.
 * SnapToNode and ResetMoveDir place the racer on a node and face it down the spline.
 */
using System.Linq;
using UnityEngine;

public partial class SplineMover : NetMonoBehaviour, F_EventListener {

    public const string START_SCROLL = "startscroll";
    public const string STOP_SCROLL = "stopscroll";

    public const string NEWTILE = "NEWTILE";
    public const string LANE_CHANGE_INFO_REQUEST = "laneChangeInfoRequest";

    // ABSTRACT CALLBACKS
    public delegate void DefaultCallback ();

    // CALLBACKS
    private DefaultCallback NoNodeCallback;

    public int startSplineIndex;
    public Spline currentSpline = null;
    public Node currentNode = null;

	public float moveSpeed = 0f;
    public float rotateSpeed = 0f;

    /// <summary>
    /// The speed in effect. Start copies moveSpeed into it, AdjustSpeed moves it toward
    /// targetSpeed, and ForceTargetSpeed sets it outright.
    /// </summary>
    public float actualMoveSpeed;
    float targetSpeed;
    float tutorialSpeedModifier = 1.0f;

    public float speedAdjustmentTime = 1.0f;
    public float maxLaneChangeDistance;

    bool slowToStop = false;

    public AnimationCurve laneChangeCurve = null;
    float minSpeed = 200;
    float maxSpeed = 300;

    private float time;

    // Lane changing
    private float currentChangeLaneTime = 0;
    public float minChangeLaneTime = .25f;
    public float maxChangeLaneTime = 1f;
    private float changeLaneTime = (float)0.1;
    private bool changingLanes = false;
	private float changeLaneTimeRatio;

    // Bouncing
    private bool bouncingOffObstacle = false;
    private bool didBounce = false;
    public AnimationCurve bounceCurve;
    public float bounceSpeed;
    private float bounceTime;
    private float lastBounceEval;

    private	float accelerationPenaltyDuration = 0.0f;	// saved off from when StartInviciblity is invoked if a penalty is indicated.
    public bool moving = false;

    public GameObject cube;

    /// <summary>
    /// Set by ComeToStop. Once it is true, SetTargetSpeed stops right after storing the target.
    /// </summary>
    bool dead = false;

    private bool changeLeft = false;

    private Collider bounceCollider;

    protected int obstacleLayer;
    public float fudgeRadius = 3f;

    public int nodeCount = 0;
    public float turningRadius;

    /// <summary>
    /// Guards Attach so that its coroutine is queued only once.
    /// </summary>
    private bool attachedToSplines = false;

    private bool isPlayer;
    private bool checkedIsPlayer;

    #region Methods
    public void SlowToStop()
    {
        slowToStop = true;
    }

    /// <summary>
    /// Each call with true starts another run of the lane-change obstacle check.
    /// </summary>
    public void SetChangingLanes(bool state)
    {
        changingLanes = state;

        if (changingLanes)
            StartCoroutine(CheckForLaneChangeObstaclesNEW());
    }

    public void SetAccelerationPenaltyDuration(float duration)
    {
        accelerationPenaltyDuration = duration;
    }

    /// <summary>
    /// Needs HovercraftController and HovercraftPathRecorder instances to exist already.
    /// </summary>
    protected void Start()
    {
		cube = GameObject.CreatePrimitive(PrimitiveType.Cube);

		if(HovercraftController.Instance.controlState != HovercraftController.ControlState.Grounded){
			HovercraftController.Instance.blackOut = false; //remove blackout caused by dying
		}
		
        // Create splines
        currentSpline = (GetComponent(typeof(Spline)) as Spline);
        // A Spline already on this object is reused, otherwise one is added, so currentSpline is
        // set once Start has run.
        if(currentSpline == null)
            currentSpline = this.gameObject.AddComponent<Spline>();

        actualMoveSpeed = moveSpeed;

        HovercraftPathRecorder.Instance.StartRecordingHovercraft();
    }

    void OnEnable()
    {
        base.OnEnable();
    }

    void OnDisable()
    {
        base.OnDisable();
    }

    void OnDestroy()
    {
        base.OnDestroy();
    }

    public void SetLinePosition(Vector3 new_lineposition)
    {
        time = Time.time;
    }

    public void SetNodeCalledBack ( DefaultCallback _noNodeCallback )
    {
        NoNodeCallback = _noNodeCallback;
    }

    /// <summary>
    /// Needs currentNode to be set, because the recorder is given node 0 of its spline.
    /// </summary>
    public void StartScrolling(EventParamsInfo epi)
    {
        moving = true;
        
        // Record the location of the player at the start of the level
        HovercraftPathRecorder.Instance.RecordStartPosition(currentNode.spline.nodes[0]);

        HovercraftController.Instance.SetSpeedLabel(moving);

        // Also Start Obstcale Physics.
        ObstaclePhysicsSimulator.instance.isActive = true;
    }

    public void StopScrolling(EventParamsInfo epi)
    {
        moving = false;
        HovercraftController.Instance.SetSpeedLabel(false);
        HovercraftController.Instance.SetSpeedLabel(moving);

        // Also Stop Obstacle Physics
        ObstaclePhysicsSimulator.instance.isActive = false;
    }

    /// <summary>
    /// Ignored once the game is over. Otherwise it stops scrolling, moves the state from in
    /// progress to crashed, finishes crashing and ends the run, in that order.
    /// </summary>
    public void DeadEndEvent(EventParamsInfo epi)
    {
        if (!HovercraftController.Instance.gameOver)
        {
            StopScrolling(null);
            GameEvents.Instance.UpdateGameState(GameState.IN_PROGRESS, GameState.CRASHED);
            GameEvents.Instance.DoneCrashing();
            GameEvents.Instance.OnEndRun();
        }
    }

    #region attach functions
    /// <summary>
    /// The flag is set when the coroutine is queued, not when it finishes, so a second call does
    /// nothing even while attaching is still under way.
    /// </summary>
    public void Attach() 
    {
        if (!attachedToSplines)
        {
            CoroutineScheduler cs = CoroutineScheduler.Instance;
            cs.AddCoroutine(this, AttachCoroutine());

            attachedToSplines = true;
        }
    }
    #endregion
    public void SetMoving(bool isMoving)
    {
        moving = isMoving;
    }

    /// <summary>
    /// Needs currentNode to have a following node on currentSpline. The forward vector is that
    /// segment's direction: nodes at (0,0,0) and (0,0,10) give forward +Z.
    /// </summary>
    public void ResetMoveDir()
    {
        // Ensure we're grounded.
        transform.position = HovercraftController.Instance.SnapToGroundAlign(transform.position);

        // Update our forward direction down the current spline
        transform.forward = currentSpline.nodes[currentNode.nodeIndex + 1].transform.position - currentSpline.nodes[currentNode.nodeIndex].transform.position;
    }
    #region Spline Snaps
    /// <summary>
    /// An offsetNodes below 1 becomes 1, so t = 0.5 between nodes at (0,0,0) and (0,0,10) places
    /// the mover at (0,0,5). nodeIndex + offsetNodes must exist.
    /// </summary>
    public void SnapToNode(Spline spline, int nodeIndex, int offsetNodes, float t)
    {
        if(offsetNodes <= 0)
            offsetNodes = 1;

        currentSpline = spline;
        currentNode = currentSpline.nodes[nodeIndex];
        transform.position = Vector3.Lerp(currentSpline.nodes[nodeIndex].transform.position, currentSpline.nodes[nodeIndex + offsetNodes].transform.position, t);
        ResetMoveDir();
    }
    #endregion
    #region Settings
    public void SetTutorialSpeedModifier(float modifier)
    {
        tutorialSpeedModifier = modifier;
    }

    public void SetTargetSpeed(float target, bool _dead = false)
    {
        if (_dead)
        {
            minSpeed = 0f;
            maxSpeed = 0f;

         }

        moving = (target != 0);
        HovercraftController.Instance.SetSpeedLabel(moving);
        targetSpeed = target;
        changeLaneTime = 0;

        // Once ComeToStop has marked the mover dead, only the target and moving change; limits,
        // collider and revive handling are skipped.
        if (dead) return;

        // The upper limit follows the target, so a target of 250 gives limits of 0 to 250.
        SetMinMaxSpeeds(0.0f, targetSpeed);

        if (HovercraftController.Instance.controlState == HovercraftController.ControlState.Grounded)
        {
            HovercraftController.Instance.getHoverCollider().enabled = true;
        }

        
        // Runs only right after a crash that has returned to in progress.
        if (GameState.Instance.LastEventState == GameState.CRASHED && GameState.Instance.CurrentEventState == GameState.IN_PROGRESS)
        {
            if (HovercraftController.Instance.controlState != HovercraftController.ControlState.Tumbling && HovercraftController.Instance.controlState != HovercraftController.ControlState.NoCollider)
            {
                HovercraftController.Instance.SetControlState(HovercraftController.ControlState.Invincible, false);
            }

            // Revives unless invincibility is already fully spent, and only when a revive remains
            // or more than a second of invincibility is left. With 0 revives and 0.5 s left, there
            // is no revive.
            if ((!(HovercraftController.Instance.controlState == HovercraftController.ControlState.Invincible &&
                    HovercraftController.Instance.invincibilityTimeRemaining == 0.0f)) &&
                (StateManager.Instance.invincibleReviveRevivesRemaining > 0 ||
                HovercraftController.Instance.invincibilityTimeRemaining > 1.0f)
            )
            {
                StartCoroutine(RevivePlayer());
            }
        }

		RefreshInvincibilityTimeRemaining();
    }

    // Careful about using. Setting speeds wrongly can break the movement system.
    // This is necessary for loading the character from save. 
    public void SetHardTargetSpeed(float target, bool _dead = false)
    {
        // Matches the first steps of SetTargetSpeed, without the dead check, the limits, the
        // collider or the revive logic.
        if (_dead)
        {
            minSpeed = 0f;
            maxSpeed = 0f;
        }
        moving = (target != 0);
        HovercraftController.Instance.SetSpeedLabel(moving);
        targetSpeed = target;
        changeLaneTime = 0;
    }
    
    /// <summary>
    /// Skips easing: the speed becomes the target at once, and the lane-change timer is cleared.
    /// </summary>
    public void ForceTargetSpeed()
    {
        if (changeLaneTime != 0)
            changeLaneTime = 0;
        actualMoveSpeed = targetSpeed;
    }

    public void SetMinMaxSpeeds(float _minSpeed, float _maxSpeed)
    {
        minSpeed = _minSpeed;
        maxSpeed = _maxSpeed;
    }
    #endregion

    //Come to a stop fast when going to the game over screen
    public void ComeToStop()
    {
        // The target is set before dead is raised, so this call still updates the limits and may
        // still revive.
        SetTargetSpeed(0);
        dead = true;
        StartCoroutine(RotateTowardPressure());
    }

    void OnDrawGizmos()
    {
        if (currentSpline == null)
            return;

        //displays the direction of the spline when played
        Gizmos.color = Color.magenta;

        // Needs at least two nodes on currentSpline.
        Gizmos.DrawLine(currentSpline.nodes[0].transform.position, currentSpline.nodes[0].transform.position + (currentSpline.nodes[1].transform.position - currentSpline.nodes[0].transform.position).normalized);

        Gizmos.DrawRay(transform.position, transform.forward);
    }

    private void ApplyRotation(Vector3 lookOffset)
    {
        // Within 2 degrees of straight up the turn rate is 1x, otherwise 5x, and lane changes
        // multiply it by 10. At 45 degrees while changing lanes, the slerp fraction is 50 ×
        // rotateSpeed × deltaTime.
        float angle = Vector3.Angle(Vector3.up, lookOffset);
        float multiplier = angle < 2 && angle > -2 ? 1 : 5;

        if (changingLanes==true)
        {
            multiplier *= 10;
        }

        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(lookOffset, transform.up), Time.deltaTime * rotateSpeed * multiplier);
    }

    private void AdjustSpeed()
    {
        // While changing lanes t is 1. Otherwise it is this frame's share of speedAdjustmentTime:
        // 0.02 s over 1 s gives 0.02.
        float t = changingLanes ? 1f : (Time.deltaTime / speedAdjustmentTime);
        if (actualMoveSpeed >= targetSpeed)
        {
            actualMoveSpeed = AS.Lerp(actualMoveSpeed, targetSpeed, t);
            // When slowing down, a speed below 0.01 is set to exactly 0.
            if (actualMoveSpeed < .01f)
                actualMoveSpeed = 0;
        }
        else
        {
            actualMoveSpeed = AS.Lerp(actualMoveSpeed, targetSpeed, t);
        }
    }

    /// <summary>
    /// Holds the object hit during a lane change and whether the hit counts; valid starts false.
    /// </summary>
    public class LaneChangeHitInfo
    {
        public readonly GameObject hitObject;
        public bool valid;

        public LaneChangeHitInfo(Vector3 _hitPosition, GameObject _hitObject)
        {
            hitObject = _hitObject;
        }
    }


    #endregion
}
