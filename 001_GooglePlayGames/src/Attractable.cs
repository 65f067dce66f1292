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
	}
	
	private void AttractObject(EventParamsInfo epi) {		
	}
		
	/// <summary>
	/// LateUpdate runs after every Update of the frame.
	/// </summary>
	void LateUpdate() {
	}
	
	public void ClearTarget() {		
	}
	
	public void SetInitialVelocity(Vector3 velocity) {
	}
	
	void UpdatePostion() {
	}
}
