using UnityEngine;

public class Tile : MonoBehaviour {
	public int deadZ;
	public enum Type {STRAIGHT, CURVE, HYBRID};
	public Type type;
	public Transform anchor;
	
	/// <summary>
	/// Every tile starts with this flag set to false.
	/// </summary>
	bool activated = false;

	void Awake () {
	}

	void FixedUpdate () {
	}
	
	public void OnTriggerEnter ( Collider col ) {
	}
}
