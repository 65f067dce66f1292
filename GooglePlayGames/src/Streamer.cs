using UnityEngine;
using System.Collections.Generic;

public class Streamer : MonoBehaviour {
	public List<GameObject> tiles;
	public float timer;

	void Start () {
		Invoke( "spawn", timer );
	}
	
	private void spawn() {
		// One of the tiles, at random, every timer seconds.
		Instantiate( tiles[Random.Range( 0, tiles.Count )], transform.position, transform.rotation );
		Invoke( "spawn", timer );
	}
}
