using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Calls back once a delay has passed, on a coroutine of the given behaviour.
/// </summary>
public static class TimedMonoCallback
{
	public static void SetupCallback(MonoBehaviour host, Action callback, float delay)
	{
		host.StartCoroutine(CallAfter(callback, delay));
	}

	private static IEnumerator CallAfter(Action callback, float delay)
	{
		yield return new WaitForSeconds(delay);
		callback();
	}
}
