// Stand-in for UnityEngine.GameObject: components, tags, layers, activation, lookups by name and
// tag, messages, and the Unity 4 shortcut properties.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		private bool activeSelfState = true;
		private bool asset;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name, params Type[] componentTypes)
		{
			this.name = name;
			all.Add(this);
			AddComponent(typeof(Transform));
			foreach (Type type in componentTypes)
				AddComponent(type);
		}

		// A prefab: kept out of the scene, so it neither runs nor is found; its copies do both.
		internal static GameObject CreateAsset(string name)
		{
			var prefab = new GameObject(name);
			prefab.asset = true;
			all.Remove(prefab);
			return prefab;
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return activeSelfState; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || asset || !activeSelfState)
					return false;
				Transform parent = transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SetActive(bool value)
		{
			if (activeSelfState == value)
				return;
			bool wasActive = activeInHierarchy;
			activeSelfState = value;
			if (wasActive != activeInHierarchy)
				ActivationChanged(!wasActive);
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (Transform child in transform.Children().ToArray())
				child.gameObject.SetActiveRecursively(value);
			SetActive(value);
		}

		// Runs Awake/OnEnable or OnDisable on this object and its active children, and stops
		// coroutines on deactivation, as Unity does.
		internal void ActivationChanged(bool nowActive)
		{
			foreach (Component component in components.ToArray())
			{
				if (!(component is Behaviour behaviour))
					continue;
				if (nowActive)
				{
					behaviour.Activate();
				}
				else
				{
					behaviour.Deactivate(false);
					if (behaviour is MonoBehaviour mono)
						mono.StopAllCoroutines();
				}
			}
			foreach (Transform child in transform.Children().ToArray())
				if (child.gameObject.activeSelf)
					child.gameObject.ActivationChanged(nowActive);
		}

		public bool CompareTag(string tagName)
		{
			return tag == tagName;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// The component is bound to its GameObject before its constructor runs, so a constructor
		// may use gameObject as in Unity; Awake and OnEnable follow at once if the object is active.
		// The components it requires ([RequireComponent]) that the object lacks are added first.
		public Component AddComponent(Type type)
		{
			// Only the first type each attribute names is read; Unity's RequireComponent can name
			// up to three types, and Unity adds every one that is missing.
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!required.m_Type0.IsAbstract && GetComponent(required.m_Type0) == null)
					AddComponent(required.m_Type0);
			var component = (Component)RuntimeHelpers.GetUninitializedObject(type);
			component.owner = this;
			components.Add(component);
			type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(component, null);
			if (component is Behaviour behaviour && activeInHierarchy)
				behaviour.Activate();
			return component;
		}

		public Component AddComponent(string className)
		{
			return AddComponent(FindType(className));
		}

		// A type of a loaded assembly or, once those are searched, of one they reference (a library
		// not yet loaded, as a UI toolkit's before its first use).
		internal static Type FindType(string className)
		{
			for (int pass = 0; pass < 2; pass++)
			{
				var loaded = AppDomain.CurrentDomain.GetAssemblies();
				foreach (var assembly in loaded)
				{
					Type type = assembly.GetType(className) ?? assembly.GetType("UnityEngine." + className);
					if (type != null)
						return type;
				}
				foreach (var reference in loaded.SelectMany(a => a.GetReferencedAssemblies()).Select(n => n.FullName).Distinct().Except(loaded.Select(a => a.FullName)).ToList())
				{
					try { System.Reflection.Assembly.Load(reference); }
					catch (System.IO.IOException) { }
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public Component GetComponent(string typeName)
		{
			return components.FirstOrDefault(c => c.GetType().Name == typeName);
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		public Component GetComponentInChildren(Type type)
		{
			return GetComponentsInChildren(type).FirstOrDefault();
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			return GetComponentsInChildren<Component>(includeInactive).Where(type.IsInstanceOfType).ToArray();
		}

		private void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.Children())
				child.gameObject.Collect(found, includeInactive);
		}

		/// <summary>
		/// Components on inactive objects are found too; Unity's GetComponentInParent without
		/// includeInactive skips inactive GameObjects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		/// <summary>
		/// The message goes out whether or not the object is active; Unity sends no message to an
		/// inactive GameObject.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour && Messages.Has(c, methodName))
				{
					received = true;
					Messages.Invoke(c, methodName, value, true);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy)
				return;
			// Each SendMessage here is told not to require a receiver, and options only passes
			// down to the children, so a hierarchy with no receiver logs no error; Unity logs one
			// under RequireReceiver.
			SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in transform.Children().ToArray())
				child.gameObject.BroadcastMessage(methodName, value, options);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] path = name.TrimStart('/').Split(new[] { '/' }, 2);
				GameObject root = all.FirstOrDefault(g => g.activeInHierarchy && g.transform.parent == null && g.name == path[0]);
				Transform found = root == null ? null : root.transform.Find(path[1]);
				return found == null ? null : found.gameObject;
			}
			return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		/// <summary>
		/// A tag that is not defined simply matches nothing here; Unity throws for it.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}

		/// <summary>
		/// No collider is added here; Unity's primitive also gets a matching collider, such as a
		/// BoxCollider for a cube.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			return new GameObject(type.ToString(), typeof(MeshFilter), typeof(MeshRenderer));
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			foreach (Transform child in transform.Children().ToArray())
				child.gameObject.DestroyNow();
			bool wasActive = activeInHierarchy;
			foreach (Component component in components.ToArray())
				if (component is Behaviour behaviour && wasActive)
					behaviour.Deactivate(true);
			destroyed = true;
			transform.Detach();
			all.Remove(this);
		}

		// Copies the object, its children and its components' fields; references between
		// the copied objects point into the copy, serialized arrays and lists are copied, and
		// delegates, which Unity never serializes, are left out, as Unity's Instantiate does.
		internal override Object CloneObject(Dictionary<Object, Object> map)
		{
			bool top = map == null;
			map = map ?? new Dictionary<Object, Object>();
			var copy = (GameObject)RuntimeHelpers.GetUninitializedObject(typeof(GameObject));
			typeof(GameObject).GetField("components", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(copy, new List<Component>());
			copy.name = name + (top ? "(Clone)" : "");
			copy.tag = tag;
			copy.layer = layer;
			copy.activeSelfState = activeSelfState;
			map[this] = copy;
			foreach (Component c in components)
			{
				var cc = (Component)c.ShallowCopy();
				cc.owner = copy;
				if (cc is Behaviour b)
				{
					b.awoken = false;
					b.started = false;
					b.onEnableCalled = false;
				}
				if (cc is MonoBehaviour m)
				{
					m.ResetRuntimeState();
					FreshUnserialized(m);
				}
				copy.components.Add(cc);
				map[c] = cc;
			}
			copy.transform.ResetHierarchy();
			foreach (Transform child in transform.Children())
			{
				var childCopy = (GameObject)child.gameObject.CloneObject(map);
				childCopy.transform.SetParent(copy.transform, false);
			}
			if (top)
			{
				foreach (Object copied in map.Values)
					if (copied is Component c && !(c is Transform))
						RemapFields(c, map);
				all.Add(copy);
				foreach (GameObject go in map.Values.OfType<GameObject>())
					if (go != copy)
						all.Add(go);
				if (copy.activeInHierarchy)
					copy.ActivationChanged(true);
			}
			return copy;
		}

		// A collection the script holds in a field that Unity doesn't serialize is the copy's own,
		// as its constructor makes it for a new instance, not the original's.
		private static void FreshUnserialized(MonoBehaviour copy)
		{
			object fresh = null;
			for (Type t = copy.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (var field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					// Only a field that holds a collection is taken from a fresh instance; this
					// method leaves other unserialized fields, and null ones, as the copy has
					// them, while Unity's Instantiate gives each its field initializer's value.
					if (Resources.IsSerialized(field) || !(field.GetValue(copy) is System.Collections.ICollection))
						continue;
					fresh = fresh ?? Activator.CreateInstance(copy.GetType(), true);
					field.SetValue(copy, field.GetValue(fresh));
				}
			}
		}

		// A serialized array or list is the copy's own, its objects pointing into the copy.
		private static System.Collections.IList CopyList(System.Collections.IList list, Dictionary<Object, Object> map)
		{
			var copy = list is Array array ? (System.Collections.IList)array.Clone() : (System.Collections.IList)Activator.CreateInstance(list.GetType());
			for (int i = 0; i < list.Count; i++)
			{
				object item = CopyValue(list[i], map);
				if (copy.IsFixedSize)
					copy[i] = item;
				else
					copy.Add(item);
			}
			return copy;
		}

		// An object of the copy stands for its original; a serializable class held by value is the
		// copy's own, its references pointing into the copy, as Unity copies it.
		private static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			// A null value stays null here; Unity's serializer gives the copy a new instance for a
			// field whose type is a serializable class.
			Type t = value?.GetType();
			if (t == null || !t.IsClass || t.Assembly == typeof(object).Assembly || !t.IsDefined(typeof(SerializableAttribute), false))
				return value;
			object copy = typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(value, null);
			foreach (var field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
				if (Resources.IsSerialized(field))
					field.SetValue(copy, CopyValue(field.GetValue(copy), map));
			return copy;
		}

		private static void RemapFields(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (var field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(c);
					if (value is Delegate)
						field.SetValue(c, null);
					else if (value is Object o && map.TryGetValue(o, out Object mapped))
						field.SetValue(c, mapped);
					else if (value is System.Collections.IList list && Resources.IsSerialized(field))
						field.SetValue(c, CopyList(list, map));
					else if (Resources.IsSerialized(field))
						field.SetValue(c, CopyValue(value, map));
				}
			}
		}
	}
}
