// Stand-in for Unity's Screen, SystemInfo, Handheld and small device enums: a fixed 1136x640 screen; nothing is shown.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width
		{
			get { return 1136; }
		}

		public static int height
		{
			get { return 640; }
		}

		public static float dpi
		{
			get { return 326f; }
		}

		public static bool fullScreen { get; set; } = true;

		// The desktop stand-in's size is fixed; only the full-screen flag is kept.
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			fullScreen = fullscreen;
		}
	}

	public static class SystemInfo
	{
		public static int refreshRate
		{
			get { return 60; }
		}

		public static string deviceName
		{
			get { return "Desktop"; }
		}

		// A fixed id for this machine's stand-in device.
		public static string deviceUniqueIdentifier
		{
			get { return "00000000000000000000000000000000"; }
		}
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
		}

		public static void Vibrate()
		{
		}
	}

	public enum FullScreenMovieControlMode
	{
		Hidden
	}

	// No touch screen on a desktop: the keyboard shows nothing, and its input ends at once with the
	// text it was opened with.
	public class TouchScreenKeyboard
	{
		public string text { get; private set; }

		public bool done
		{
			get { return true; }
		}

		public static TouchScreenKeyboard Open(string text)
		{
			return new TouchScreenKeyboard { text = text };
		}
	}

	public enum NetworkReachability
	{
		NotReachable
	}

	public enum PrimitiveType
	{
		Cube
	}

	public enum Space
	{
		Self
	}
}
