using System.Collections;
using UnityEngine;

/// <summary>
/// Starts coroutines for scripts that hand them over.
/// </summary>
public class CoroutineScheduler : SingletonManager<CoroutineScheduler>
{
	/// <summary>
	/// Runs the routine on its owner, so it stops with the owner.
	/// </summary>
	public void AddCoroutine(MonoBehaviour owner, IEnumerator routine)
	{
		owner.StartCoroutine(routine);
	}
}
