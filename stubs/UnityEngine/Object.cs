// Stand-in for UnityEngine.Object: the base of every engine object. Instantiate copies a
// GameObject with its components; Destroy takes effect at the end of the current frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public int GetInstanceID()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return (name ?? "") + " (" + GetType().FullName + ")";
		}

		// A destroyed object, or a component of a destroyed GameObject, compares equal to null.
		internal virtual bool IsDestroyed
		{
			get { return destroyed; }
		}

		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null) && !exists.IsDestroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = ReferenceEquals(x, null) || x.IsDestroyed;
			bool yNull = ReferenceEquals(y, null) || y.IsDestroyed;
			if (xNull || yNull)
				return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : (other == null && !this);
		}

		public override int GetHashCode()
		{
			return GetInstanceID();
		}

		public static void Destroy(Object target)
		{
			Destroy(target, 0f);
		}

		public static void Destroy(Object target, float delay)
		{
			if (ReferenceEquals(target, null))
				return;
			StandInLoop.ScheduleDestroy(target, delay);
		}

		public static void DestroyImmediate(Object target)
		{
			if (!ReferenceEquals(target, null))
				target.DestroyNow();
		}

		public static void DestroyObject(Object target)
		{
			Destroy(target);
		}

		/// <summary>
		/// Unity keeps the target alive across scene loads, but in this stub the body is empty, so
		/// the call does nothing.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		public static Object Instantiate(Object original)
		{
			// In this stub a null original throws NullReferenceException, unlike Unity, which
			// throws ArgumentException.
			return original.CloneObject(null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = original.CloneObject(null);
			Transform t = TransformOf(copy);
			if (t != null)
			{
				t.position = position;
				t.rotation = rotation;
			}
			return copy;
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			Object copy = original.CloneObject(null);
			Transform t = TransformOf(copy);
			if (t != null)
				t.SetParent(parent, false);
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Instantiate((Object)original, parent);
		}

		private static Transform TransformOf(Object o)
		{
			if (o is GameObject go)
				return go.transform;
			if (o is Component c)
				return c.transform;
			return null;
		}

		// Copies this object; a GameObject is copied with its children and components.
		internal virtual Object CloneObject(Dictionary<Object, Object> map)
		{
			if (this is Component component)
			{
				GameObject copy = (GameObject)component.gameObject.CloneObject(null);
				int index = component.gameObject.components.IndexOf(component);
				return copy.components[index];
			}
			Object clone = (Object)MemberwiseClone();
			clone.destroyed = false;
			return clone;
		}

		internal Object ShallowCopy()
		{
			return (Object)MemberwiseClone();
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			Array typed = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				typed.SetValue(found[i], i);
			return (Object[])typed;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return (T[])FindObjectsOfType(typeof(T));
		}
	}
}
