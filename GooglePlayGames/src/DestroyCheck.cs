/*
 * Logs the object's name when it is destroyed.
 */
using UnityEngine;

public class DestroyCheck : MonoBehaviour {
	
	void OnDestroy()
	{
		Debug.Log("Destroyed: " + name);
	}
}
