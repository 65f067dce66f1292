using UnityEngine;

public class tile_fake_horizon : MonoBehaviour
{
	private float origX;
	private float origY;
	private float origZ;
	
	private float newY;
	
	// Use this for initialization
	void Start ()
	{
		origX = transform.localPosition.x;
		origY = transform.localPosition.y;
		origZ = transform.localPosition.z;
	}
	
	void Update ()
	{
		// Checked every frame: the tile destroys itself once its local z is 300 or less.
		if (transform.localPosition.z <= 300 || transform.localPosition.z == 0) //made a small change to Close object destruction.
		{
			Object.Destroy(this.gameObject);
		}
	}
}
