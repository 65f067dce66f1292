using UnityEngine;

public class DestroyCheck : MonoBehaviour {
	
	void OnDestroy()
	{
	}
}
