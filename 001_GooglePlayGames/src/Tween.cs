using UnityEngine;

public class Tween : MonoBehaviour, F_EventListener
{
	/// <summary>
	/// Static readonly rather than const, so other assemblies read these values at run time instead
	/// of copying them at build.
	/// </summary>
	public static readonly string TWEEN_DONE 				= "tweenDone";
	public static readonly string TWEEN_RELATIVE			= "tweenRelative";
	public static readonly string TWEEN_FORCE_FINISH		= "tweenForceFinish";
	public static readonly string TWEEN 					= "tweenEvent";
	
	/// <summary>
	/// Per-instance tween state; each Tween component runs its own.
	/// </summary>
	private Transform targetTransform;
	private float targetTime;
	private float curTime;
	
	private void OnEnable() {
	}
	
	private void OnDisable() {
	}
	
	private void Update() {
	}
	
	public void TweenEvent(EventParamsInfo epi) {
	}
	
	public void TweenRelativeEvent(EventParamsInfo epi) {
	}
	
	public void TweenForceFinishEvent(EventParamsInfo epi) {
	}
	
	private void DoTween(Transform to, float time) {
	}
}
