// Stand-in for UnityEngine.Time: advanced by a fixed step each frame by the stand-in's frame loop.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
		public static float realtimeSinceStartup;
		public static int frameCount;
	}
}
