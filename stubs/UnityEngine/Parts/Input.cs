// Stand-in for Unity's UnityEngine.Input: no touches, keys or buttons are ever pressed.
namespace UnityEngine
{
	public static class Input
	{
		public static Touch[] touches
		{
			get { return new Touch[0]; }
		}

		public static int touchCount
		{
			get { return 0; }
		}

		public static Vector3 mousePosition
		{
			get { return Vector3.zero; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return false;
		}

		public static bool GetButton(string buttonName)
		{
			return false;
		}

		public static bool GetMouseButton(int button)
		{
			return false;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return false;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return false;
		}
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		None = 0,
		F = 102,
		H = 104
	}
}
