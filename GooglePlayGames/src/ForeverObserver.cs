/*
 * Empty virtual hooks that a spawner calls on its observers for seeds and placed tiles.
 */
using UnityEngine;


public class ForeverObserver : BaseMonoBehaviour
{
    public virtual void SetSeed(int seed) {}
	
	public virtual void TileInstantiated(GameObject tile, GameObject go, Transform attach) {}
}
