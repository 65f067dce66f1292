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
		// A straight tile turns about nothing; a tile with no anchor of its own turns about itself.
		if (anchor == null)
			anchor = transform;
	}

	void FixedUpdate () {
		// A tile the player has been on is gone once the scrolling world has carried it past deadZ.
		if (activated && transform.position.z < deadZ)
			Destroy(gameObject);
	}
	
	public void OnTriggerEnter ( Collider col ) {
		if (activated || !col.CompareTag(DashConstants.PLAYER))
			return;
		activated = true;

		// Tells the player's scroller how this tile runs.
		switch (type) {
		case Type.STRAIGHT:
			col.SendMessage("HintStraight", null, SendMessageOptions.DontRequireReceiver);
			break;
		case Type.CURVE:
			col.SendMessage("HintCurve", anchor, SendMessageOptions.DontRequireReceiver);
			break;
		case Type.HYBRID:
			col.SendMessage("HintVertical", anchor, SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
}
