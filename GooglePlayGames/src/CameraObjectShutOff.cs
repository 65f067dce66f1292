using UnityEngine;

public class CameraObjectShutOff : MonoBehaviour {

	/// <summary>
	/// Unity calls this only if one collider is a trigger and one object has a Rigidbody.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		// Whatever the camera comes into is switched off, so it doesn't block the view.
		if (col.camera != null)
			gameObject.SetActive(false);
	}	
}
