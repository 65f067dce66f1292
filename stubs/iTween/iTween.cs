// Stand-in for iTween: each tween moves its value from where it is to its target over its "time"
// (after its "delay"), on a hidden driver object advanced by Time.deltaTime every frame, then calls
// its "oncomplete". Every tween eases linearly.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		linear
	}

	// Pairs of key and value.
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void AudioTo(AudioSource target, float volume, float pitch, float time)
	{
		AudioTo(target.gameObject, Hash("audiosource", target, "volume", volume, "pitch", pitch, "time", time));
	}

	// Fades the "audiosource" to the "volume" and "pitch" given.
	public static void AudioTo(GameObject target, Hashtable args)
	{
		var source = (AudioSource)args["audiosource"];
		float fromVolume = source.volume;
		float fromPitch = source.pitch;
		float toVolume = Get(args, "volume", fromVolume);
		float toPitch = Get(args, "pitch", fromPitch);
		Run(target, args, t =>
		{
			source.volume = Mathf.Lerp(fromVolume, toVolume, t);
			source.pitch = Mathf.Lerp(fromPitch, toPitch, t);
		});
	}

	// Sets the "audiosource" to the "volume" and "pitch" given at once and fades it back from there.
	public static void AudioFrom(GameObject target, Hashtable args)
	{
		var source = (AudioSource)args["audiosource"];
		float toVolume = source.volume;
		float toPitch = source.pitch;
		float fromVolume = Get(args, "volume", toVolume);
		float fromPitch = Get(args, "pitch", toPitch);
		source.volume = fromVolume;
		source.pitch = fromPitch;
		Run(target, args, t =>
		{
			source.volume = Mathf.Lerp(fromVolume, toVolume, t);
			source.pitch = Mathf.Lerp(fromPitch, toPitch, t);
		});
	}

	// Sends each frame's value between "from" and "to" as the "onupdate" message to "onupdatetarget".
	public static void ValueTo(GameObject target, Hashtable args)
	{
		float from = Get(args, "from", 0f);
		float to = Get(args, "to", 0f);
		var receiver = (GameObject)args["onupdatetarget"];
		var message = (string)args["onupdate"];
		Run(target, args, t => receiver.SendMessage(message, Mathf.Lerp(from, to, t), SendMessageOptions.DontRequireReceiver));
	}

	// Scales the object's local scale to the "x", "y" and "z" given; an axis not given stays.
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		Vector3 from = transform.localScale;
		var to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
		Run(target, args, t => transform.localScale = Vector3.Lerp(from, to, t));
	}

	// Shakes the local rotation by up to amount degrees, fading out over time, then puts it back.
	public static void ShakeRotation(GameObject target, Vector3 amount, float time)
	{
		Transform transform = target.transform;
		Vector3 start = transform.localEulerAngles;
		Run(target, Hash("time", time), t =>
		{
			var shake = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
			transform.localEulerAngles = t < 1f ? start + Vector3.Scale(amount, shake) * (1f - t) : start;
		});
	}

	// Stops the object's tweens where they are.
	public static void Stop(GameObject target)
	{
		if (Driver.instance != null)
			Driver.instance.tweens.RemoveAll(tween => tween.target == target);
	}

	private static float Get(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	private static void Run(GameObject target, Hashtable args, Action<float> apply)
	{
		if (Driver.instance == null)
			Driver.instance = new GameObject("iTween").AddComponent<Driver>();
		Driver.instance.tweens.Add(new Tween
		{
			target = target,
			time = Get(args, "time", 1f),
			delay = Get(args, "delay", 0f),
			apply = apply,
			onComplete = args["oncomplete"] as Action
		});
	}

	private class Tween
	{
		public GameObject target;
		public float time;
		public float delay;
		public float elapsed;
		public Action<float> apply;
		public Action onComplete;
	}

	// Advances the tweens each frame; a tween whose object is destroyed goes with it.
	private class Driver : MonoBehaviour
	{
		public static Driver instance;
		public readonly List<Tween> tweens = new List<Tween>();

		private void Update()
		{
			foreach (Tween tween in tweens.ToArray())
			{
				if (!tweens.Contains(tween))
					continue;
				if (tween.target == null)
				{
					tweens.Remove(tween);
					continue;
				}
				tween.elapsed += Time.deltaTime;
				if (tween.elapsed < tween.delay)
					continue;
				float t = tween.time > 0f ? Mathf.Clamp01((tween.elapsed - tween.delay) / tween.time) : 1f;
				tween.apply(t);
				if (t >= 1f)
				{
					tweens.Remove(tween);
					if (tween.onComplete != null)
						tween.onComplete();
				}
			}
		}
	}
}
