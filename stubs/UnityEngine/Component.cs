// Stand-in for UnityEngine.Component and Behaviour: a part attached to a GameObject, with the
// lookups, messages and Unity 4 shortcut properties the scripts use.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		internal override bool IsDestroyed
		{
			get { return destroyed || owner.destroyed; }
		}

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		/// <summary>
		/// Any string is accepted as a tag here, since the GameObject keeps it in a plain field;
		/// Unity throws when a tag the project doesn't define is set.
		/// </summary>
		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Animation animation { get { return owner.animation; } }
		public Camera camera { get { return owner.camera; } }

		public bool CompareTag(string tagName)
		{
			return owner.CompareTag(tagName);
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public Component GetComponent(string typeName)
		{
			return owner.GetComponent(typeName);
		}

		public T[] GetComponents<T>()
		{
			return owner.components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return owner.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return owner.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return owner.GetComponentsInChildren<T>(includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			return owner.GetComponentInParent<T>();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.SendMessage(methodName, value, options);
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			if (this is Behaviour behaviour)
				behaviour.Deactivate(true);
			destroyed = true;
			owner.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;
		internal bool awoken;
		internal bool started;
		internal bool onEnableCalled;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (owner != null && owner.activeInHierarchy)
				{
					if (value)
						Activate();
					else
						Deactivate(false);
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return isEnabled && owner != null && owner.activeInHierarchy; }
		}

		// Called when the behaviour becomes live: Awake once, then OnEnable.
		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				Messages.Call(this, "Awake");
				if (destroyed || !owner.activeInHierarchy)
					return;
			}
			if (isEnabled && !onEnableCalled)
			{
				onEnableCalled = true;
				Messages.Call(this, "OnEnable");
			}
		}

		internal void Deactivate(bool destroying)
		{
			if (onEnableCalled)
			{
				onEnableCalled = false;
				Messages.Call(this, "OnDisable");
			}
			if (destroying && awoken)
				Messages.Call(this, "OnDestroy");
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
