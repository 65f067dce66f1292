// Stand-in for UnityEngine.MonoBehaviour: messages are found by name as Unity does and run by the
// stand-in's frame loop; coroutines and Invoke timers run there too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps coroutines and Invoke timers in per-behaviour lists, with RunTimers firing the timers
	/// that are due; unlike Unity there is no InvokeRepeating, CancelInvoke or IsInvoking.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal List<InvokeTimer> timers = new List<InvokeTimer>();

		/// <summary>
		/// There is no check that the game object is active, unlike Unity, which refuses to start a
		/// coroutine on an inactive object and logs an error.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(this, routine);
			coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			object result = Messages.Invoke(this, methodName, value, false);
			if (result is Coroutine started)
			{
				started.methodName = methodName;
				return started;
			}
			return null;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.Runs(routine))
					c.Stop();
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.methodName == methodName)
					c.Stop();
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
				c.Stop();
		}

		public void Invoke(string methodName, float time)
		{
			timers.Add(new InvokeTimer(methodName, Time.time + time, -1f));
		}

		internal void ResetRuntimeState()
		{
			coroutines = new List<Coroutine>();
			timers = new List<InvokeTimer>();
		}

		// Runs the Invoke timers that are due.
		internal void RunTimers()
		{
			foreach (InvokeTimer timer in timers.ToArray())
			{
				if (timer.due > Time.time || !timers.Contains(timer))
					continue;
				if (timer.repeat >= 0f)
					timer.due += Mathf.Max(timer.repeat, Time.deltaTime);
				else
					timers.Remove(timer);
				Messages.Invoke(this, timer.methodName, null, false);
			}
		}
	}

	internal class InvokeTimer
	{
		public readonly string methodName;
		public float due;
		public readonly float repeat;

		public InvokeTimer(string methodName, float due, float repeat)
		{
			this.methodName = methodName;
			this.due = due;
			this.repeat = repeat;
		}
	}

	// Finds a message handler by name on a component's class or its base classes, public or not.
	internal static class Messages
	{
		private static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		private static MethodInfo[] Find(Type type, string methodName)
		{
			if (!cache.TryGetValue((type, methodName), out MethodInfo[] found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == methodName && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
							list.Add(m);
				found = list.ToArray();
				cache[(type, methodName)] = found;
			}
			return found;
		}

		public static bool Has(Component target, string methodName)
		{
			return Find(target.GetType(), methodName).Length > 0;
		}

		public static void Call(Component target, string methodName)
		{
			if (target is MonoBehaviour)
				Invoke(target, methodName, null, false);
		}

		// Calls the most derived method of that name; returns its result, or the started
		// Coroutine where the method is a coroutine. Exceptions are logged as Unity does.
		public static object Invoke(Component target, string methodName, object value, bool withValue)
		{
			foreach (MethodInfo method in Find(target.GetType(), methodName))
			{
				ParameterInfo[] parameters = method.GetParameters();
				object[] args;
				if (parameters.Length == 0)
					args = null;
				else if (value == null || parameters[0].ParameterType.IsInstanceOfType(value))
					args = new object[] { value };
				else
					continue;
				object result;
				try
				{
					result = method.Invoke(target, args);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException);
					return null;
				}
				if (result is IEnumerator routine && target is MonoBehaviour behaviour)
				{
					return behaviour.StartCoroutine(routine);
				}
				return result;
			}
			return null;
		}
	}
}
