/*
 * With randomizeSpeed set, Start gives the named animation a random playback speed between
 * randomMin and randomMax.
 */
using UnityEngine;

public class SpawnAnimation_Random : BaseMonoBehaviour 
{
	public string anim;
	public bool randomizeSpeed;
	
	public bool randomFrame;
	public float randomMin;
	public float randomMax;
	
	void Start () 
	{
		if (randomizeSpeed)
		{
			modelAnim[anim].speed = Random.Range(randomMin, randomMax);
		}
	}
}
