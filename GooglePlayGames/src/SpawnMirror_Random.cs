/*
 * Start activates one child picked at random, or logs an error when there are none. The int Range
 * never returns childCount.
 */
using UnityEngine;

public class SpawnMirror_Random : BaseMonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		int i = Random.Range(0, transform.childCount);
		
		
		if(transform.childCount != 0 && transform.GetChild(i) != null)
		{
			transform.GetChild(i).gameObject.active = true; 
		}
		else
		{
			M_Log.Error("(child obj to spawn, or spawner itself) is null for " + name);
		}
	}
}
