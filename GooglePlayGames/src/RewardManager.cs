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
	{
		instance = this;
		defaultReward = new Reward();
		defaultReward.rewardId = DEFAULT_REWARD_ID;
		rewards = new Dictionary<string, Reward>();
		rewards[DEFAULT_REWARD_ID] = defaultReward;
		F_Event.RegisterEventListener(FacebookManager.LOGIN_COMPLETE, this, OnFacebookLogin);
	}
	
	// gets called when local player has successfully logged in to Facebook
	private void OnFacebookLogin(EventParamsInfo epi)
	{
		// The reward kept under the login's id, or the default one.
		Reward reward;
		if (epi.value == null || !rewards.TryGetValue(epi.value.ToString(), out reward))
		{
			reward = defaultReward;
		}
		F_Event.DispatchEvent(FACEBOOK_REWARD_EARNED, new EventParamsInfo(new Reward(reward)));
	}
}
