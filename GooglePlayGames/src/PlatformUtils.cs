using UnityEngine;

/// <summary>
/// What the platform the game runs on can do: whether it is a phone or tablet, and vibrating it.
/// </summary>
public static class PlatformUtils
{
	public enum VibratePattern
	{
		Continuous
	}

	public static bool IsMobile
	{
		get { return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android; }
	}

	public static void Vibrate(VibratePattern pattern)
	{
		Handheld.Vibrate();
	}
}
