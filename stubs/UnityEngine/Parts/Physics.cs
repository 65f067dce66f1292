// Stand-in for Unity's physics types: bodies and colliders keep their state and nothing moves or
// collides, but a trigger collider that overlaps another (their world bounds), one of the two having
// a Rigidbody on its object or above it, gets OnTriggerEnter, OnTriggerStay and OnTriggerExit each
// physics step, as Unity sends them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public RigidbodyConstraints constraints { get; set; }

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		// Only the instant changes are kept (mass 1); continuous forces need a simulation that isn't run.
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.VelocityChange || mode == ForceMode.Impulse)
				velocity += force;
		}
	}

	public enum ForceMode
	{
		Impulse = 1,
		VelocityChange = 2
	}

	public enum RigidbodyConstraints
	{
		FreezeRotation = 112
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		// The collider's box in its object's space: a unit cube unless the collider says otherwise.
		internal virtual Vector3 LocalCenter
		{
			get { return Vector3.zero; }
		}

		internal virtual Vector3 LocalSize
		{
			get { return Vector3.one; }
		}

		// The world box that holds the collider's box as its object places, turns and scales it.
		public Bounds bounds
		{
			get
			{
				Vector3 min = Vector3.one * float.MaxValue, max = Vector3.one * float.MinValue;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = transform.TransformPoint(LocalCenter + Vector3.Scale(LocalSize, new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f)));
					min = new Vector3(Mathf.Min(min.x, corner.x), Mathf.Min(min.y, corner.y), Mathf.Min(min.z, corner.z));
					max = new Vector3(Mathf.Max(max.x, corner.x), Mathf.Max(max.y, corner.y), Mathf.Max(max.z, corner.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override Vector3 LocalCenter
		{
			get { return center; }
		}

		internal override Vector3 LocalSize
		{
			get { return size; }
		}
	}

	public class CharacterController : Collider
	{
	}

	public static class Physics
	{
		private static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();

		public static void SyncTransforms()
		{
		}

		// One physics step: the trigger pairs that overlap now and didn't get OnTriggerEnter, those
		// still overlapping OnTriggerStay, and those that no longer do OnTriggerExit, on both objects.
		internal static void SendTriggers()
		{
			List<Collider> live = GameObject.all.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			Dictionary<Collider, Bounds> boxes = live.ToDictionary(c => c, c => c.bounds);
			var now = new List<(Collider, Collider)>();
			foreach (Collider body in live.Where(c => c.GetComponentInParent<Rigidbody>() != null))
				foreach (Collider other in live)
					if (other != body && (body.isTrigger || other.isTrigger) && !now.Contains((other, body)) && Overlap(boxes[body], boxes[other]))
						now.Add((body, other));
			List<(Collider, Collider)> before = touching;
			touching = now;
			foreach (var pair in now)
				Send(before.Contains(pair) || before.Contains((pair.Item2, pair.Item1)) ? "OnTriggerStay" : "OnTriggerEnter", pair);
			foreach (var pair in before)
				if (!now.Contains(pair) && !now.Contains((pair.Item2, pair.Item1)) && live.Contains(pair.Item1) && live.Contains(pair.Item2))
					Send("OnTriggerExit", pair);
		}

		internal static void Reset()
		{
			touching.Clear();
		}

		private static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 gap = a.center - b.center, reach = (a.size + b.size) * 0.5f;
			return Mathf.Abs(gap.x) <= reach.x && Mathf.Abs(gap.y) <= reach.y && Mathf.Abs(gap.z) <= reach.z;
		}

		private static void Send(string message, (Collider, Collider) pair)
		{
			if (!pair.Item1.IsDestroyed && !pair.Item2.IsDestroyed)
				pair.Item1.gameObject.SendMessage(message, pair.Item2, SendMessageOptions.DontRequireReceiver);
			if (!pair.Item1.IsDestroyed && !pair.Item2.IsDestroyed)
				pair.Item2.gameObject.SendMessage(message, pair.Item1, SendMessageOptions.DontRequireReceiver);
		}
	}

	public struct LayerMask
	{
		private static readonly string[] builtinLayers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		// Only Unity's built-in layer names are known; any other name gives -1, as an undefined layer does in Unity.
		public static int NameToLayer(string layerName)
		{
			return string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(builtinLayers, layerName);
		}
	}
}
