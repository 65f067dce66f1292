/*
 * Start activates one random child. The int Random.Range excludes childCount.
 */
using UnityEngine;

public class SpawnPick_Object : BaseMonoBehaviour
{
	public SpawnPick_Object()
	{
		
	}
	
	// Use this for initialization
	void Start () 
	{
		int i = Random.Range(0, transform.childCount);
		transform.GetChild(i).gameObject.active = true;
	}
}
