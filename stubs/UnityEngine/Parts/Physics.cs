// Stand-in for Unity's physics types: bodies and colliders keep their state; nothing moves or collides.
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
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
	}

	public static class Physics
	{
		public static void SyncTransforms()
		{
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
