using UnityEngine;

/// <summary>
/// The platform the game runs on, the device's internet status by NetworkReachability name, and
/// the input block lifted when the game leaves for another app.
/// </summary>
public static class UnityUtils
{
	public enum Platform
	{
		STANDALONE,
		MOBILE
	}

	public static string dgInternetStatus
	{
		get { return Application.internetReachability.ToString(); }
	}

	public static Platform GetPlatform()
	{
		switch (Application.platform)
		{
			case RuntimePlatform.Android:
			case RuntimePlatform.IPhonePlayer:
				return Platform.MOBILE;
			default:
				return Platform.STANDALONE;
		}
	}

	/// <summary>
	/// Input is never blocked in this build, so there is nothing to lift.
	/// </summary>
	public static void UnblockPhxInput()
	{
	}
}
