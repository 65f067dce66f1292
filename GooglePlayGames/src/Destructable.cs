/*
 * Destroys its own object when a collider named "player" enters it.
 */
using UnityEngine;

public class Destructable : MonoBehaviour
{
	public Destructable()
	{
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "player") 
		{
			DestroyObject(gameObject);
		}
	}	
}
