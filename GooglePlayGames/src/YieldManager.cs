using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Calls a function after a wait, on a coroutine of CoroutineScheduler's.
/// </summary>
public static class YieldManager
{
	public static void StartWaitForSeconds(float seconds, Action callback)
	{
		CoroutineScheduler.Instance.StartCoroutine(WaitThenCall(seconds, callback));
	}

	private static IEnumerator WaitThenCall(float seconds, Action callback)
	{
		yield return new WaitForSeconds(seconds);
		callback();
	}
}
