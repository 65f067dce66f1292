// Stand-in for Unity's UnityEngine.Input: it answers from the presses queued through StandInInput
// (the stand-in's own API, beside StandInLoop); with none queued, nothing is pressed. No axis
// button (GetButton) is ever held.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		public static Touch[] touches
		{
			get { return StandInInput.touches.ToArray(); }
		}

		public static int touchCount
		{
			get { return StandInInput.touches.Count; }
		}

		public static Vector3 mousePosition
		{
			get { return StandInInput.mousePosition; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return StandInInput.keysDown.Contains(key);
		}

		public static bool GetButton(string buttonName)
		{
			return false;
		}

		public static bool GetMouseButton(int button)
		{
			return StandInInput.mouseHeld.Contains(button);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return StandInInput.mouseDown.Contains(button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return StandInInput.mouseUp.Contains(button);
		}
	}

	// The stand-in's own API, not Unity's: a run or a test queues presses here, and each queued
	// press takes effect on a frame of its own, in order; a press down holds until its release.
	public static class StandInInput
	{
		private static readonly Queue<System.Action> queued = new Queue<System.Action>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<int> mouseHeld = new HashSet<int>();
		internal static readonly HashSet<int> mouseDown = new HashSet<int>();
		internal static readonly HashSet<int> mouseUp = new HashSet<int>();
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly HashSet<string> guiPressed = new HashSet<string>();
		internal static Vector3 mousePosition = Vector3.zero;

		public static void Key(KeyCode key)
		{
			queued.Enqueue(() => keysDown.Add(key));
		}

		public static void MouseDown(int button, Vector3 position)
		{
			queued.Enqueue(() => { mousePosition = position; mouseHeld.Add(button); mouseDown.Add(button); });
		}

		public static void MouseUp(int button, Vector3 position)
		{
			queued.Enqueue(() => { mousePosition = position; mouseHeld.Remove(button); mouseUp.Add(button); });
		}

		// A touch at a position: Began starts it, Moved and Stationary keep it, Ended and Canceled
		// end it after the frame that shows them.
		public static void Touch(TouchPhase phase, Vector2 position)
		{
			queued.Enqueue(() => { touches.Clear(); touches.Add(new Touch { position = position, phase = phase }); });
		}

		// GUI.Button and GUILayout.Button with this label answer true on the next frame's OnGUI.
		public static void GuiButton(string label)
		{
			queued.Enqueue(() => guiPressed.Add(label));
		}

		// Nothing queued or held any more.
		public static void Clear()
		{
			queued.Clear();
			keysDown.Clear();
			mouseHeld.Clear();
			mouseDown.Clear();
			mouseUp.Clear();
			touches.Clear();
			guiPressed.Clear();
		}

		// Called by StandInLoop as a frame starts: the last frame's downs and ups end, then the next
		// queued press takes effect.
		internal static void NextFrame()
		{
			keysDown.Clear();
			mouseDown.Clear();
			mouseUp.Clear();
			guiPressed.Clear();
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++)
				touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary };
			if (queued.Count > 0)
				queued.Dequeue()();
		}

		internal static bool GuiPressed(string label)
		{
			return guiPressed.Contains(label);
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
