// Stand-in for the SmartPool object pool: despawning hands an object back to the pool, which
// switches it off until it is spawned again.
using UnityEngine;

public class SmartPool
{
	public static readonly SmartPool Instance = new SmartPool();

	public void Despawn(Transform item)
	{
		SmartPoolItem pooled = item.GetComponent<SmartPoolItem>();
		if (pooled != null)
			pooled.isSpawned = false;
		item.gameObject.SetActive(false);
	}
}
