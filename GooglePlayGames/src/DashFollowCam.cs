/*
 * Keeps the follow camera's settings as a blend of active camera states. SetState looks a
 * configured DashCamState up by name, then either adds it to the front of activeStates or removes
 * the entry with the same camState flag. Each FixedUpdate advances every active state's timer,
 * drops expired ones and rebuilds currentState by lerping toward each active state in list order.
 * LoadingFinishedEvent has to run first, since it creates currentState and seeds the list with
 * baseState. It also eases the jump, duck and ramp offsets toward their targets, keeps the NIS
 * target on the player, and hands event wiring to DashCameraLogic.
 */
using UnityEngine;
using System.Collections.Generic;

public class DashFollowCam : SingletonManager<DashFollowCam>, F_EventListener
{
	/// <summary>
	/// Event name heard through F_EventManager; its ContinueScreenTParamInfo payload switches the
	/// field of view.
	/// </summary>
	public const string CONTINUE_SCREEN_TOGGLE = "continueScreenToggle";
	
	private const float EPSILON 				= 0.001f;
	private const int MAX_SPLINES				= 3;
	public static readonly string SET_JUMP_OFFSET 	= "setJumpOffset";
	public static readonly string SET_DUCK_OFFSET 	= "setDuckOffset";
	public static readonly string MEGA_JUMP_ANTICIPATION  = "megaJumpAnticipation";
	public static readonly string MEGA_JUMP_JUMP 		  = "megaJumpJump";
	public static readonly string MEGA_JUMP_LAND 		  = "megaJumpLand";
	public static readonly string CAM_IS_READY 		  = "camIsReady";

	/// <summary>
	/// Field of view while the continue screen shows; turning it off sets 60.
	/// </summary>
	public static float 	CONTINUE_SCREEN_FOV = 30;

	public Camera		 	camera;
	public NISCam			NIS_Cam;
	public Transform		nose;
	public Transform		target;
	public float			horizontalOffsetMax;
	public float 			jumpDampeningFactor;
	public float 			duckDampeningFactor;
	public float			heightIncreaseEaseFactor;
	public float 			rotationEaseFactor; 
	public F_Animator		camAnimator;
	public float 			stateTransitionSpeed;
	/// <summary>
	/// Template the camera restarts from at each LEVEL_START; a negative EaseFactor here switches
	/// UpdateCurrentState to its slow-motion rule.
	/// </summary>
	public DashCamState 	baseState;
	/// <summary>
	/// Rebuilt as a fresh copy every FixedUpdate, so blending never writes to the configured
	/// states.
	/// </summary>
	private DashCamState	currentState;
	private DashCamState 	deltaState;
	/// <summary>
	/// Configured states: SetState finds them by Name, while AddState and RemoveState match active
	/// entries by camState flag.
	/// </summary>
	public DashCamState[] 	states;
	
	/// <summary>
	/// The front holds the most recently added entry, with at most one entry per camState flag,
	/// since AddState replaces a match.
	/// </summary>
	private List<StateTransition> activeStates;
	/// <summary>
	/// Targets set by the handlers; the matching current values chase them in FixedUpdate.
	/// </summary>
	private float jumpOffsetTarget;
	private float duckOffsetTarget;
	private float rampOffsetTarget;
	private float currentRampOffset;
	private float currentJumpOffset;
	private float currentDuckOffset;
	private bool ease;
	private SplineMover splineMover;
	public bool turningLeft;
	public bool turningRight;
	public bool isJumping;
	public bool isDucking;
	
	private DashCameraLogic camLogic;
	
	[Header("Audio Filter")]
	public AudioHighPassFilter highPassFilter;

	/// <summary>
	/// Unity runs Awake before OnEnable on the same object, so camLogic exists by the time OnEnable
	/// uses it.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		InitCamera();
	}

	/// <summary>
	/// Shows the nose object, attaches the NIS camera to it at a fixed local offset of (1.9, 3.5,
	/// -6) and aims it at the target.
	/// </summary>
	public void ParentNISCameraToPlayer()
	{
		nose.gameObject.SetActive(true);
		NIS_Cam.gameObject.transform.parent = nose;
		NIS_Cam.gameObject.transform.localPosition = new Vector3(1.9f, 3.5f, -6f);
		NIS_Cam.gameObject.transform.LookAt(target.position);
	}
	
	private void InitCamera()
	{
		camLogic 		= new DashCameraLogic(this);
		activeStates	= new List<StateTransition>();
	}

	private void ResetCamera()
	{
		// currentState must already exist; LoadingFinishedEvent creates it just before calling
		// this.
		currentState.Set(baseState);
		ease = true;
	}
	
	void OnEnable()
	{
		camLogic.OnEnable();
		F_EventManager.AddListener(CONTINUE_SCREEN_TOGGLE, HandleContinueScreenToggle);
	}
	
	void OnDisable()
	{
		// Before the minigame has started, disabling leaves every listener registered.
		if( !GameDataMinigame.Instance.m_GameStarted )
		{
			return;
		}
		
		camLogic.OnDestroy();
		F_EventManager.RemoveListener(CONTINUE_SCREEN_TOGGLE, HandleContinueScreenToggle);
	}

	public void PlayAnimation(string animName, bool forcePlay = false)
	{
		if(camAnimator != null )
		{
			camAnimator.PlayAnimation(animName, forcePlay);
		}
	}

	public void ReactivateHighPassFilter()
	{
		highPassFilter.enabled = true;
	}

	public void SetEase(bool _ease)
	{
		ease = _ease;
	}
	
	public void SetJumpOffset(float _offset)
	{
		jumpOffsetTarget = _offset;
	}
	
	public void SetDuckOffset(float _offset)
	{
		duckOffsetTarget = _offset;
	}
	
	public void SetRampOffset(float _offset)
	{
		rampOffsetTarget = _offset;
	}
	
	public void HardSetRampOffset(float _offset)
	{
		currentRampOffset = rampOffsetTarget = _offset;
	}

	public void LoadingFinishedEvent(EventParamsInfo epi)
	{
		// The level is loaded: the camera starts again from its base state, the only active one.
		if (GameManager.Instance.mPlayer != null)
		{
			splineMover = GameManager.Instance.mPlayer.GetComponent<SplineMover>();
		}
		currentState = new DashCamState(baseState);
		activeStates.Clear();
		activeStates.Add(new StateTransition(baseState));
		ResetCamera();
		// CAM_IS_READY is posted only after the state and the active list are in place.
		EventManager.Instance.PostEvent(CAM_IS_READY);
	}

	void FixedUpdate()
	{
		// Each step, the NIS target child, found by its path every time, is moved to the player's
		// position.
		if (GameManager.Instance != null && GameManager.Instance.mPlayer!=null)
			transform.Find ("NIS_Cam/NIS_Target").position = GameManager.Instance.mPlayer.transform.position;
		
		// Each step closes a fixed share of the gap: 4% for the ramp offset and 0.7% for jump and
		// duck. A jump target of 1 from 0 gives 0.007 after one step and about 0.5 after roughly
		// 100 steps.
		currentRampOffset = Mathf.Lerp(currentRampOffset, rampOffsetTarget, .04f);
		currentJumpOffset = Mathf.Lerp(currentJumpOffset, jumpOffsetTarget, .007f);
		currentDuckOffset = Mathf.Lerp(currentDuckOffset, duckOffsetTarget, .007f);

		UpdateAndRemoveActiveStates();
	}
	
	private void TransitionStates()
	{
		// Called from FixedUpdate, so this is the fixed step.
		float dt = Time.deltaTime;
		
		for( int i = 0; i < activeStates.Count; ++i )
		{
			StateTransition stateTransition = activeStates[i];
			
			// Only a state that uses its timeout expires. An expired Boss state stays in the list.
			// Every other expired state is removed, and i steps back to revisit the slot that
			// shifted down.
			if( stateTransition.goalState.UseTimeout && stateTransition.currentTime >= stateTransition.timeoutTime )
			{
				if(stateTransition.goalState.camState != CamStateFlag.Boss && stateTransition.goalState.camState != CamStateFlag.AI)
				{
					RemoveState(stateTransition);
				}
				else
				{
					// The only reason we are keeping AI and Boss is because they are important states that need to go off. They are added back to the top of the priority list
					// If this system gets fixed so that the two states are not important then we can remove this if ALSO
					if(stateTransition.goalState.camState != CamStateFlag.Boss)
					{
						RemoveState(stateTransition);
					}
				}
				
				// An expired Boss entry keeps its slot and its time stops advancing, so i simply
				// moves on past it.
				if( stateTransition.goalState.camState != CamStateFlag.Boss )
					--i;
				
				continue;
			}
			
			// Time drives both the blend amount and the timeout; e.g. a 0.5-second timeout at a
			// 0.02 fixed step expires after about 25 steps.
			stateTransition.currentTime += dt;
		}
	}

	private void UpdateAndRemoveActiveStates()
	{
		// Needs at least one active state once expired ones are removed. The current state is
		// blended from all active states.
		TransitionStates();
		UpdateCurrentState();
	}
	
	private void UpdateCurrentState()
	{
		// Blending starts from the front entry's goal values, copied on the next line so the
		// configured state is not changed.
		currentState = activeStates[0].goalState;

		currentState = new DashCamState(currentState);
		// Each entry, front to back, pulls every field toward its goal by its EaseAmount, so later
		// entries have the last word: FOV 60 with a next entry at 40 and EaseAmount 0.5 gives 50,
		// and an entry at EaseAmount 1 sets the field outright.
		foreach(StateTransition state in activeStates)
		{	
			// If we are doing slowmo then follow this logic.
			if(this.baseState.EaseFactor < 0)
			{
				float stateEaseFactor = state.goalState.EaseFactor;
				// In slow-motion mode only negative ease factors blend; a non-negative one
				// replaces the value, so a current -2 meeting an entry of 3 becomes 3.
				if(stateEaseFactor < 0)
				{
					currentState.EaseFactor = Mathf.Lerp(currentState.EaseFactor, stateEaseFactor, state.EaseAmount);
				}
				else
				{
					currentState.EaseFactor = stateEaseFactor;
				}
			}
			else
			{
				currentState.EaseFactor = Mathf.Lerp(currentState.EaseFactor, state.goalState.EaseFactor, state.EaseAmount);
			}
			
			currentState.RotationEaseFactor 	= Mathf.Lerp(currentState.RotationEaseFactor,	state.goalState.RotationEaseFactor, state.EaseAmount);
			currentState.FollowDistance 		= Mathf.Lerp(currentState.FollowDistance, 		state.goalState.FollowDistance, 	state.EaseAmount);
			currentState.FollowHeight 			= Mathf.Lerp(currentState.FollowHeight, 		state.goalState.FollowHeight, 		state.EaseAmount);
			currentState.xLookAtOffset			= Mathf.Lerp(currentState.xLookAtOffset, 		state.goalState.xLookAtOffset, 		state.EaseAmount);
			currentState.yLookAtOffset			= Mathf.Lerp(currentState.yLookAtOffset, 		state.goalState.yLookAtOffset, 		state.EaseAmount);
			currentState.zLookAtOffset			= Mathf.Lerp(currentState.zLookAtOffset, 		state.goalState.zLookAtOffset, 		state.EaseAmount);
			currentState.SwingAmount			= Mathf.Lerp(currentState.SwingAmount, 			state.goalState.SwingAmount, 		state.EaseAmount);
			currentState.FOV					= Mathf.Lerp(currentState.FOV,					state.goalState.FOV, 				state.EaseAmount);
			currentState.FOVLerpAmount			= Mathf.Lerp(currentState.FOVLerpAmount, 		state.goalState.FOVLerpAmount, 		state.EaseAmount);
			currentState.RollDampening			= Mathf.Lerp(currentState.RollDampening,		state.goalState.RollDampening,		state.EaseAmount);
		}
	}
	
	
	public void SetState(string stateName, bool toAdd, float timeout = -1)
	{
		// Array.Find gives null when no state has that name, and AddState and RemoveState then do
		// nothing.
		DashCamState toSet = System.Array.Find(states, state => state.Name == stateName);
	
		if( toAdd )
		{
			// A timeout given here ends this activation after that many seconds; the configured
			// state is left as it is.
			if( toSet != null && timeout >= 0 )
			{
				toSet = new DashCamState(toSet);
				toSet.UseTimeout = true;
				toSet.timeoutAmount = timeout;
			}
			AddState(toSet);
		}
		else
		{
			// Removal matches by camState flag, so it drops whichever active entry shares the
			// named state's flag.
			RemoveState(toSet);
		}
	}
	
	private void AddState(DashCamState state)
	{
		if( state == null )
		{
			return;
		}

		// Breaking right after Remove matters: continuing a foreach over a list that has just
		// changed throws InvalidOperationException.
		foreach(StateTransition st in activeStates)
		{	
			if( st.goalState.camState == state.camState)
			{
				activeStates.Remove (st);
				break;
			}
		}
		// The new entry starts at time 0, so its EaseAmount rises from 0 over its lerpInTime.
		activeStates.Insert(0, new StateTransition(state));
		ease = false;
	}
	
	private void RemoveState(DashCamState state)
	{
		if( state == null )
		{
			return;
		}

		foreach(StateTransition st in activeStates)
		{
			if( st.goalState.camState == state.camState)
			{
				activeStates.Remove(st);
				ease = false;
				break;
			}
		}
	}
	
	/// <summary>
	/// Removes this exact entry; TransitionStates uses it when a timeout expires.
	/// </summary>
	private void RemoveState(StateTransition stateTransition)
	{
		activeStates.Remove(stateTransition);
		ease = false;
	}

	/// <summary>
	/// Only sets the flag on the given state; the active list is not touched.
	/// </summary>
	public void SetState(CamStateFlag stateToFind, DashCamState toSet)
	{
		toSet.camState = stateToFind;
	}
	
	private void HandleContinueScreenToggle(EventParamsInfo epi)
	{
		// true gives the continue screen's narrower view; false goes back to 60.
		ContinueScreenTParamInfo info = epi as ContinueScreenTParamInfo;
		
		// Set the FOV settings for continue screen
		if( info.Value)
		{
			camera.fieldOfView = CONTINUE_SCREEN_FOV;
		}
		else
		{
			camera.fieldOfView = 60;
		}
	}
	
	void OnDrawGizmos()
	{
		if(target != null)
		{
			Gizmos.color = Color.magenta;
			// Draws the current follow distance along the target's forward in the editor.
			Gizmos.DrawLine(target.position, target.position + target.forward*currentState.FollowDistance);
		}
	}
}
