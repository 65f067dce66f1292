using UnityEngine;

public class OnGUI_Test : MonoBehaviour {

	public GameObject boost;
	public GameObject explosion;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI () 
	{
		if (GUI.Button(new Rect(10, 10, 80, 30), "Boost"))
		{
			// With t at 1 the playback time is set to the full duration, the end of one cycle.
			float t = 1;
			// Valid time is from 0 to 1, so scale 0 to 100% acordingly 
			boost.particleSystem.time = t * boost.particleSystem.duration;
			// manually go over the physics code if prewarm is checked
			// presets are usually made with prewarm checked
			if (boost.particleSystem.time > 0) 
			{
				// Zero seconds, children off, restart on; runs only when the time was moved past
				// zero.
				boost.particleSystem.Simulate(0, false, true);
			}
			boost.particleSystem.Play();
		}
		if (GUI.Button(new Rect(100, 10, 80, 30), "Explode"))
		{
			float t = 1;
			// Valid time is from 0 to 1, so scale 0 to 100% acordingly 
			explosion.particleSystem.time = t * explosion.particleSystem.duration;
			// manually go over the physics code if prewarm is checked
			// presets are usually made with prewarm checked
			if (explosion.particleSystem.time > 0) 
			{
				explosion.particleSystem.Simulate(0, false, true);
			}
			explosion.particleSystem.Play();		
		}
	}	

}
