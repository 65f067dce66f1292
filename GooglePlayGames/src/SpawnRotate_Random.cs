/*
 * Start writes a random value between randomMin and randomMax into the y component of the local
 * rotation quaternion, keeping x, z and w.
 */
using UnityEngine;

public class SpawnRotate_Random : BaseMonoBehaviour
{
	public float randomMin;
	public float randomMax;
	
	// Use this for initialization
	void Start()
	{
		parentTransform.localRotation = new Quaternion(parentTransform.localRotation.x, Random.Range(randomMin, randomMax), 
			parentTransform.localRotation.z, parentTransform.localRotation.w);
	}
}
