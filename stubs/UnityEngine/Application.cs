// Stand-in for UnityEngine.Application. persistentDataPath is the folder that the environment
// variable UNITY_PERSISTENT_DATA_PATH names (a folder beside the program when it is unset).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isPlaying = true;
		public static bool isEditor = false;
		public static string version = "1.0";
		public static string bundleIdentifier = "com.example.game";
		public static int loadedLevel = 0;
		public static string loadedLevelName = "";
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(AppContext.BaseDirectory, "PersistentData");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}

		// No scenes are built here: loading a level only records its name.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}

	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}
}
