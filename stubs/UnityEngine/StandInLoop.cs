// The stand-in's own frame loop, not part of Unity's API: the host calls it to run frames. Each
// frame advances Time by a fixed step, takes the next queued press (StandInInput), calls Start,
// FixedUpdate, the physics step's trigger messages, Update, Invoke timers, coroutines, LateUpdate
// and OnGUI on the live behaviours, then end-of-frame coroutines and pending Destroy calls. Pause
// and Quit send Unity's application messages, as Unity does when the program is paused or stops.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class StandInLoop
	{
		public const float Step = 1f / 30f;
		private static readonly List<KeyValuePair<float, Object>> pendingDestroy = new List<KeyValuePair<float, Object>>();

		internal static void ScheduleDestroy(Object target, float delay)
		{
			pendingDestroy.Add(new KeyValuePair<float, Object>(Time.time + delay, target));
		}

		private static List<Behaviour> LiveBehaviours()
		{
			var live = new List<Behaviour>();
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.activeInHierarchy)
					live.AddRange(go.components.OfType<Behaviour>());
			return live;
		}

		private static void Each(string message)
		{
			foreach (Behaviour b in LiveBehaviours())
				if (b.isActiveAndEnabled && b.started && !b.destroyed)
					Messages.Call(b, message);
		}

		public static void RunFrame()
		{
			Time.frameCount++;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += Step;
			StandInInput.NextFrame();

			foreach (Behaviour b in LiveBehaviours())
			{
				if (b.isActiveAndEnabled && !b.started && !b.destroyed)
				{
					b.started = true;
					Messages.Call(b, "Start");
				}
			}
			Each("FixedUpdate");
			Physics.SendTriggers();
			Each("Update");
			foreach (MonoBehaviour m in LiveBehaviours().OfType<MonoBehaviour>())
			{
				m.RunTimers();
				foreach (Coroutine c in m.coroutines.ToArray())
					c.Resume(false);
			}
			Each("LateUpdate");
			Each("OnGUI");
			foreach (MonoBehaviour m in LiveBehaviours().OfType<MonoBehaviour>())
				foreach (Coroutine c in m.coroutines.ToArray())
					c.Resume(true);

			foreach (var entry in pendingDestroy.ToArray())
			{
				if (entry.Key <= Time.time)
				{
					pendingDestroy.Remove(entry);
					entry.Value.DestroyNow();
				}
			}
		}

		// The program is paused (true) or comes back (false): OnApplicationPause on the live behaviours.
		public static void Pause(bool paused)
		{
			foreach (Behaviour b in LiveBehaviours())
				if (b is MonoBehaviour && !b.destroyed)
					Messages.Invoke(b, "OnApplicationPause", paused, true);
		}

		// The program stops: OnApplicationQuit on the live behaviours.
		public static void Quit()
		{
			foreach (Behaviour b in LiveBehaviours())
				if (!b.destroyed)
					Messages.Call(b, "OnApplicationQuit");
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
				RunFrame();
		}

		// Runs frames until done() holds or maxFrames have run; says whether done() held.
		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done())
					return true;
				RunFrame();
			}
			return done();
		}

		// Destroys every object, forgets the prefabs and sets time back, for a fresh start in the same
		// process (tests).
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.transform.parent == null)
					go.DestroyNow();
			pendingDestroy.Clear();
			Physics.Reset();
			StandInInput.Clear();
			Resources.ForgetPrefabs();
			Time.time = 0f;
			Time.timeScale = 1f;
			Time.frameCount = 0;
		}
	}
}
