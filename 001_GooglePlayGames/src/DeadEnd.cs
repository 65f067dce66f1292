using UnityEngine;

public class DeadEnd : BaseMonoBehaviour
{
	void OnTriggerEnter(Collider _collider) {

	}
}
