using UnityEngine;

/// <summary>
/// Listens for the ATTRACT_OBJECT event through F_EventListener.
/// </summary>
public class Attractable : BaseMonoBehaviour, F_EventListener {

	public const string ATTRACT_OBJECT = "attractObject";

	public float attractTime;
	private float currentTime;
	private float percent;
	private Transform target;
	
	protected override void Start() {		
		base.Start();
		F_EventManager.AddListener(ATTRACT_OBJECT, AttractObject);
	}
	
	private void AttractObject(EventParamsInfo epi) {		
		// The event names the object to pull and is sent by the racer that pulls it.
		if (target != null || epi.value as GameObject != gameObject || epi.sender == null)
			return;
		target = epi.sender.transform;
		currentTime = 0;
		percent = 0;
	}
		
	/// <summary>
	/// LateUpdate runs after every Update of the frame.
	/// </summary>
	void LateUpdate() {
		if (target != null)
			UpdatePostion();
	}
	
	public void ClearTarget() {		
		target = null;
		currentTime = 0;
		percent = 0;
	}
	
	public void SetInitialVelocity(Vector3 velocity) {
		if (rigidbody != null)
			rigidbody.velocity = velocity;
	}
	
	void UpdatePostion() {
		// Closes on the target so that it is reached attractTime after the pull began.
		currentTime += Time.deltaTime;
		percent = attractTime > 0 ? Mathf.Clamp01(currentTime / attractTime) : 1f;
		transform.position = Vector3.Lerp(transform.position, target.position, percent);
	}
}
