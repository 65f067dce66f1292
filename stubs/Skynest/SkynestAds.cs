// Stand-in for the Skynest SDK's ads: no ad network, so no ad is ever found, shown or rewarded.
using System;

public static class SkynestAds
{
	// The incentive video placement: the name the game gives its reward video.
	public const string AD_VIDEO_INCENTIVE = "RewardVideo";

	public enum AdState
	{
		eAdUnknown,
		eAdNone,
		eAdFound,
		eAdLoaded,
		eAdReward,
		eAdShown,
		eAdNoFill,
		COMPLETE,
		FAILED,
		STARTED,
		CLOSE
	}

	public enum RewardResult
	{
		eRewardNone,
		eRewardGranted
	}

	// Never raised: no ad changes state and no reward is granted.
	public static event Action<string, AdState> onAdStateChanged;
	public static event Action<string, RewardResult, string> onRewardChanged;

	public static void SetPlacement(string placement, int x, int y, int width, int height)
	{
	}

	public static AdState FindAd(string placement)
	{
		return AdState.eAdNone;
	}

	public static RewardResult GetRewardResult(string placement)
	{
		return RewardResult.eRewardNone;
	}

	public static bool ValidateVoucher()
	{
		return false;
	}

	// No ad is ready, so nothing is shown.
	public static void VideoAd(string placement, string parameters)
	{
	}

	public static void ClearProviders()
	{
	}
}
