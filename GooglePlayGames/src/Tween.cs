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
		F_Event.RegisterEventListener(TWEEN, this, TweenEvent);
		F_Event.RegisterEventListener(TWEEN_RELATIVE, this, TweenRelativeEvent);
		F_Event.RegisterEventListener(TWEEN_FORCE_FINISH, this, TweenForceFinishEvent);
	}
	
	private void OnDisable() {
		F_Event.RemoveListener(this);
	}
	
	private void Update() {
		if (targetTransform == null)
			return;

		// Each frame closes the share of the gap that this frame is of the time left, so the
		// object arrives when the time is up.
		curTime += Time.deltaTime;
		float timeLeft = targetTime - curTime;
		if (timeLeft > 0f) {
			float t = Time.deltaTime / (timeLeft + Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position, targetTransform.position, t);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetTransform.rotation, t);
			return;
		}
		transform.position = targetTransform.position;
		transform.rotation = targetTransform.rotation;
		targetTransform = null;
		EventParamsInfo epi = new EventParamsInfo();
		epi.sender = gameObject;
		F_Event.DispatchEvent(TWEEN_DONE, epi);
	}
	
	public void TweenEvent(EventParamsInfo epi) {
		// The event names the object to move as its sender, where to as its value, and the time.
		if (epi.sender == gameObject)
			DoTween(epi.value as Transform, epi.floatParam1);
	}
	
	public void TweenRelativeEvent(EventParamsInfo epi) {
		// Here the time is given for each unit of distance to go.
		Transform to = epi.value as Transform;
		if (epi.sender == gameObject && to != null)
			DoTween(to, epi.floatParam1 * (to.position - transform.position).magnitude);
	}
	
	public void TweenForceFinishEvent(EventParamsInfo epi) {
		// The tween ends on the next frame, at its target.
		if (epi.sender == gameObject)
			curTime = targetTime;
	}
	
	private void DoTween(Transform to, float time) {
		targetTransform = to;
		targetTime = time;
		curTime = 0f;
	}
}
