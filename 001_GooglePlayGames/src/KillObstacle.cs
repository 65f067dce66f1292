using UnityEngine;

public class KillObstacle : ThrowableObstacle 
{
	private Transform player;
	private TrackGlidewing tgw;

	protected void Start() {
	}

	void OnTriggerEnter(Collider _collider) {
	}

	public void FlyOffTheHandle(Vector3 forward) {
     }	

	/// <summary>
	/// Overrides the virtual OnDestroy declared in ThrowableObstacle.
	/// </summary>
	protected override void OnDestroy () {
	}
}
