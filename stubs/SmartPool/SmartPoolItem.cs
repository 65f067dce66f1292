// Stand-in for SmartPool's mark on a pooled object: whether it is out of the pool now.
using UnityEngine;

public class SmartPoolItem : MonoBehaviour
{
	public bool isSpawned;
}
