using System;
using UnityEngine;

/// <summary>
/// Serializable so the placement array on SkynestConfig can be edited in the Inspector.
/// </summary>
[Serializable]
public class SkynestAdPlacement
{
	public const string PAUSE_MENU_PROMO = "PauseMenuPromo";
	public const string REWARD_VIDEO = "RewardVideo";
	public const string POST_GAME_PROMO = "LevelStartInterstitial";
	
	//These are so we can detect video ad replies for BusinessIntelligence.cs chart stream messaging and Event Logging for Fathom.
	public const string REWARD_VIDEO_STARTED   = "RewardVideoStarted"; 
	public const string REWARD_VIDEO_SUCCEEDED = "RewardVideoSucceeded";
	public const string REWARD_VIDEO_FAILED    = "RewardVideoFailed";
	
	[SerializeField] private string adName;
	
	[SerializeField] private float x;
	[SerializeField] private float y;
	[SerializeField] private float width;
	[SerializeField] private float height;
	/// <summary>
	/// When set, x, y, width and height are screen fractions: width 0.5 on a 1280-pixel screen
	/// gives 640.
	/// </summary>
	[SerializeField] private bool useScreenPercentage;
	
	private SkynestAds.RewardResult rewardResult;
	private SkynestAds.AdState state;
	
	public void SetPlacement()
	{
		if(useScreenPercentage)
		{
			// The int casts truncate, so 0.333 of 1280 becomes 426, not 426.24.
			SkynestAds.SetPlacement(adName, (int)(Screen.width * x), (int)(Screen.height * y), (int)(Screen.width * width), (int)(Screen.height * height));
		}
		else
		{
			SkynestAds.SetPlacement(adName, (int)x, (int)y, (int)width, (int)height);
		}
			
	}
	
	public string AdName
	{
		get{return this.adName;}
	}
	
	public SkynestAds.AdState State
	{
		get{return this.state;}
	}
	public void SetAdState(SkynestAds.AdState _state)
	{	
		//Can only change video states when intermediate states are complete. Certain states are preceeded by others and should
		//never occur before these other states. 
		if(adName == SkynestAds.AD_VIDEO_INCENTIVE)
		{
			// A new state is kept only if it comes next in the chain Unknown or None, Found, Loaded, Reward, Shown.
			// It is also kept if it swaps between Unknown and None, or goes from None to NoFill.
			// Any other request is dropped silently.
			if((_state == SkynestAds.AdState.eAdUnknown && state == SkynestAds.AdState.eAdUnknown) ||
			   (_state == SkynestAds.AdState.eAdNone && state == SkynestAds.AdState.eAdNone) ||
			   (_state == SkynestAds.AdState.eAdUnknown && state == SkynestAds.AdState.eAdNone) ||
			   (_state == SkynestAds.AdState.eAdNone && state == SkynestAds.AdState.eAdUnknown) ||
			   (_state == SkynestAds.AdState.eAdFound && (state == SkynestAds.AdState.eAdUnknown || state == SkynestAds.AdState.eAdNone)) ||
			   (_state == SkynestAds.AdState.eAdLoaded && state == SkynestAds.AdState.eAdFound) ||
			   (_state == SkynestAds.AdState.eAdReward && state == SkynestAds.AdState.eAdLoaded) ||
			   (_state == SkynestAds.AdState.eAdShown && state == SkynestAds.AdState.eAdReward) ||
			   (_state == SkynestAds.AdState.eAdNoFill && state == SkynestAds.AdState.eAdNone))
					state = _state;
		}
		else
			state = _state;
		
	}
	
	public SkynestAds.RewardResult GetRewardResult
	{
		get{return this.rewardResult;}
	}
	public void SetRewardResult(SkynestAds.RewardResult _rewardResult)
	{	
		rewardResult = _rewardResult;
	}
}
