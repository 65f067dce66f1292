// Stand-in for AdColony's plug-in binding: no ad is ever available.
using System;

public static class AdColonyBinding
{
	public static event Action<string> OnRewardedAdStarted;
	public static event Action<string, bool> OnRewardedAdCompleted;
	public static event Action<string> OnNativeLog;
	public static event Action OnAdAvailable;
	public static event Action OnAdUnavailable;

	// Answers through the events, as the plug-in does; the answer is always "unavailable".
	public static void CheckForAdAvailable()
	{
		if (OnAdUnavailable != null)
		{
			OnAdUnavailable();
		}
	}
}
