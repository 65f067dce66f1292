/*
 * When something enters its trigger, rewinds and plays the legacy Animation on each of two
 * assigned transforms that is not already playing.
 */
using UnityEngine;

public class SimpleAnim : MonoBehaviour {
	
	public Transform animObject01;
	public Transform animObject02;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
		void OnTriggerEnter(Collider other){
		
		if(animObject01.animation != null)
		{
			// A playing animation is left alone, so repeated entries don't restart it mid-play.
			if(!animObject01.animation.isPlaying){
				animObject01.animation.Rewind();
			animObject01.animation.Play();
			}
		}
		if(animObject02 != null)
		{
			if(!animObject02.animation.isPlaying){
				animObject02.animation.Rewind();
				animObject02.animation.Play();
			}

		}
	
	}
	
}
