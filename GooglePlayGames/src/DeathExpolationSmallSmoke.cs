using UnityEngine;

public class DeathExpolationSmallSmoke : MonoBehaviour {

	public GameObject smoke_1;
	public float x;
	public float y;
	public float z;
	
	private float _x;
	private float _y;
	private float _z;
	
	// Use this for initialization
	void Start () {
		_x = x;
		_y = y;
		_z = z;
	}

	// Update is called once per frame
	void Update () {
		// Removes itself once the smoke system is no longer alive, or at once if smoke_1 has none.
		if (smoke_1.particleSystem != null) {
			if(!smoke_1.particleSystem.IsAlive())
			{
				DestroyObject(gameObject);
			}
		} else {
			DestroyObject(gameObject);
		}
  
	}
}
