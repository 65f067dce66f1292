using System.Collections.Generic;
using UnityEngine;

public class RewardManager : F_EventListener
{
	public static string DEFAULT_REWARD_ID = "default";
	public const string FACEBOOK_REWARD_EARNED = "facebookRewardEarned";
	
	/// <summary>
	/// The single shared instance; access goes through the class.
	/// </summary>
	private static RewardManager instance = null;
	private static Reward defaultReward;	

	private Dictionary<string, Reward> rewards;
		
	/// <summary>
	/// Private, so no code outside this class can create an instance with new.
	/// </summary>
	private RewardManager()
	{}
	
	// gets called when local player has successfully logged in to Facebook
	private void OnFacebookLogin(EventParamsInfo epi)
	{}
}
