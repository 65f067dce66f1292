using UnityEngine;
using System.Collections.Generic;

public class Streamer : MonoBehaviour {
	public List<GameObject> tiles;
	public float timer;

	void Start () {
	}
	
	private void spawn() {
	}
}
