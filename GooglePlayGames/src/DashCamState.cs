/*
 * Holds one named set of follow-camera parameters: distances, look-at offsets, field of view,
 * blend times and timeout. DashFollowCam keeps an array of these looked up by Name, and copies one
 * whenever it needs a version with its own timeout or a blended result. StateTransition reads
 * lerpInTime and timeoutAmount to time the blend and the expiry.
 */
using UnityEngine;

[System.Serializable]
public class DashCamState
{
	/// <summary>
	/// Key that SetState looks states up by; the copy constructor does not copy it, so copies have
	/// a null Name.
	/// </summary>
	public string Name;
	/// <summary>
	/// Active states are matched and replaced by this flag, and TransitionStates keeps expired Boss
	/// entries.
	/// </summary>
	public CamStateFlag camState;
	public bool isModifiable;
	/// <summary>
	/// A negative value on the base state switches DashFollowCam's blending to its slow-motion
	/// rule.
	/// </summary>
	public float EaseFactor;
	public float RotationEaseFactor;
	public float FollowDistance;
	public float FollowHeight;
	public float xLookAtOffset;
	public float yLookAtOffset;
	public float zLookAtOffset;
	public float SwingAmount;
	public float FOV;
	public float FOVLerpAmount;
	/// <summary>
	/// Seconds for a state's blend to go from 0 to full: EaseAmount is elapsed time divided by it,
	/// e.g. 0.25 s of 0.5 gives 0.5.
	/// </summary>
	public float lerpInTime;
	public float lerpOutTime;
	/// <summary>
	/// Only when true does TransitionStates expire the state.
	/// </summary>
	public bool UseTimeout;
	/// <summary>
	/// Seconds before expiry; copied into a transition's timeoutTime when the transition is made.
	/// </summary>
	public float timeoutAmount;
	public float RollDampening;
	public bool disableCameraTurning;
	public bool focusTarget;
	
	/// <summary>
	/// The parameters from _lerpInTime on are optional: by default blends take 0.5 s each way, with
	/// no timeout and no roll damping.
	/// </summary>
	public DashCamState(
		string _name, 
		CamStateFlag _camState, 
		float _easeFactor,
		float _rotationEaseFactor,
		float _followDistance,
		float _followHeight,
		float _xLookOffset,
		float _yLookOffset,
		float _zLookOffset,
		float _SwingAmount,
		float _fov,
		float _fovLerpAmount,
		float _lerpInTime = .5f,
		float _lerpOutTime = .5f,
		bool _isModifiable = false,
		bool _useTimeout = false,
		float _timeoutAmount = -1,
		float _rollDampening =  0.0f,
		bool _disableTurner = false,
		bool _disableEasing = false)
	{
		Name 				= _name;
		camState			= _camState;
		isModifiable		= _isModifiable;
		EaseFactor 			= _easeFactor;
		RotationEaseFactor	= _rotationEaseFactor;
		FollowDistance 		= _followDistance;
		FollowHeight 		= _followHeight;
		xLookAtOffset 		= _xLookOffset;
		yLookAtOffset 		= _yLookOffset;
		zLookAtOffset		= _zLookOffset;
		SwingAmount 		= _SwingAmount;
		FOV					= _fov;
		FOVLerpAmount		= _fovLerpAmount;
		lerpInTime 			= _lerpInTime;
		lerpOutTime 		= _lerpOutTime;
		UseTimeout 			= _useTimeout;
		timeoutAmount 		= _timeoutAmount;
		RollDampening 		= _rollDampening;
		disableCameraTurning= _disableTurner;
	}
	
	/// <summary>
	/// Copies every setting except Name and focusTarget; DashFollowCam uses it for per-activation
	/// timeouts and for each step's blended state.
	/// </summary>
	public DashCamState(DashCamState fromState)
	{
		this.camState 			= fromState.camState;
		this.isModifiable 		= fromState.isModifiable;
		this.EaseFactor 		= fromState.EaseFactor;
		this.RotationEaseFactor = fromState.RotationEaseFactor;
		this.FollowDistance 	= fromState.FollowDistance;
		this.FollowHeight 		= fromState.FollowHeight;
		this.xLookAtOffset		= fromState.xLookAtOffset;
		this.yLookAtOffset		= fromState.yLookAtOffset;
		this.zLookAtOffset 		= fromState.zLookAtOffset;
		this.SwingAmount 		= fromState.SwingAmount;
		this.FOV				= fromState.FOV;
		this.FOVLerpAmount		= fromState.FOVLerpAmount;
		this.lerpInTime 		= fromState.lerpInTime;
		this.lerpOutTime 		= fromState.lerpOutTime;
		this.UseTimeout 		= fromState.UseTimeout;
		this.timeoutAmount 		= fromState.timeoutAmount;
		this.RollDampening 		= fromState.RollDampening;
		this.disableCameraTurning= fromState.disableCameraTurning;
	}
	
	/// <summary>
	/// Overwrites the tuning values only, keeping this object's Name, camState and isModifiable;
	/// ResetCamera uses it to return currentState to the base values.
	/// </summary>
	public void Set(DashCamState fromState)
	{
		this.EaseFactor 		= fromState.EaseFactor;
		this.RotationEaseFactor = fromState.RotationEaseFactor;
		this.FollowDistance 	= fromState.FollowDistance;
		this.FollowHeight 		= fromState.FollowHeight;
		this.xLookAtOffset		= fromState.xLookAtOffset;
		this.yLookAtOffset		= fromState.yLookAtOffset;
		this.zLookAtOffset 		= fromState.zLookAtOffset;
		this.SwingAmount 		= fromState.SwingAmount;
		this.FOV				= fromState.FOV;
		this.FOVLerpAmount		= fromState.FOVLerpAmount;
		this.lerpInTime 		= fromState.lerpInTime;
		this.lerpOutTime 		= fromState.lerpOutTime;
		this.UseTimeout 		= fromState.UseTimeout;
		this.timeoutAmount 		= fromState.timeoutAmount;
		this.RollDampening 		= fromState.RollDampening;
		this.disableCameraTurning= fromState.disableCameraTurning;
	}
}
