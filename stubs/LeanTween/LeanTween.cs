// Stand-in for LeanTween: each tween runs on a hidden driver object that advances it every frame by
// Time.deltaTime (or by the unscaled frame time, with setUseEstimatedTime), easing linearly.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
	// Calls the callback after delayTime seconds, unless the object is destroyed first.
	public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action callback)
	{
		return Add(new LTDescr(gameObject, 0f, 0f, delayTime, null).setOnComplete(callback));
	}

	// Calls callOnUpdate each frame with a value going from from to to over time seconds.
	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
	{
		return Add(new LTDescr(gameObject, from, to, time, callOnUpdate));
	}

	// Stops and restarts the tweens of the object where they are.
	public static void pause(GameObject gameObject)
	{
		SetPaused(gameObject, true);
	}

	public static void resume(GameObject gameObject)
	{
		SetPaused(gameObject, false);
	}

	private static void SetPaused(GameObject gameObject, bool paused)
	{
		if (Driver.instance != null)
			foreach (LTDescr tween in Driver.instance.tweens)
				if (tween.target == gameObject)
					tween.paused = paused;
	}

	private static LTDescr Add(LTDescr tween)
	{
		if (Driver.instance == null)
			Driver.instance = new GameObject("LeanTween").AddComponent<Driver>();
		Driver.instance.tweens.Add(tween);
		return tween;
	}

	private class Driver : MonoBehaviour
	{
		public static Driver instance;
		public readonly List<LTDescr> tweens = new List<LTDescr>();

		private void Update()
		{
			foreach (LTDescr tween in tweens.ToArray())
				if (tween.Advance())
					tweens.Remove(tween);
		}
	}
}
