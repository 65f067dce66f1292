/*
 * Defines daily reward entries and a manager that keeps them ordered by displayId, finds which are
 * due and pays them out. A reward is due once local time reaches its pendingTime; LoadRewardTime
 * restores that time from saved ids, and ResetTimer sets it to time plus resetTimeSpan.
 * CheckAndAwardRewards moves newly due rewards into pendingRewards and sends
 * EVENT_PENDING_LIST_INCREASED at most once per call. Award adds coins, crystals or box counts
 * according to the reward's type string, reports the gain to tracking and saves.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DailyRewardDefinition : Reward
{
	public bool autoReward = false;
	public string handler = "";
	public TimeSpan resetTimeSpan = new TimeSpan();
	public RewardDayRequirement rewardDay = null;

	/// <summary>
	/// The order it is shown in, what it grants (one of DailyRewardManager's TYPE_ names) and how
	/// much, when it was last given and when it is next due.
	/// </summary>
	/// <summary>
	/// What brought the reward, which its popup's header names, and the rewards it shows.
	/// </summary>
	public enum DailyRewardType
	{
		VIDEO_AD,
		LOGIN
	}

	public DailyRewardType rewardType;
	public List<Reward> rewards = new List<Reward>();

	public int displayId;
	/// <summary>
	/// Hides the base Reward member named type; Award and Crystals both switch on this one.
	/// </summary>
	public new string type;
	public int amount;
	public DateTime time;
	public DateTime pendingTime;

	/// <summary>
	/// The life crystals the reward grants; none for other types.
	/// </summary>
	public int Crystals
	{
		// A LifeCrystals reward with amount 5 gives 5; a Coins reward gives 0.
		get { return type == DailyRewardManager.TYPE_LIFECRYSTAL ? amount : 0; }
	}

	public bool IsPending()
	{
		// Compares against local time. A reward whose pendingTime was never set holds the default
		// DateTime, so it is due at once.
		return DateTime.Now >= pendingTime;
	}
	
	public void ResetTimer()
	{
		// With a one-day resetTimeSpan, the reward becomes due again a day after its time value.
		pendingTime = time + resetTimeSpan;
	}
}


public class DailyRewardManager : SingletonManager<DailyRewardManager>, F_EventListener
{
	#region const
	public const string FACEBOOK_LOGIN = "facebook_login";
	public const string WATCH_VIDEO = "watch_video";
	
	public const string DAY = "day";
		
	public const string AUTO_REWARD = "autoReward";
	public const string REWARD_ID = "rewardId";
	public const string DISPLAY_ID = "displayId";
	public const string TYPE = "type";
	public const string VALUE = "value";
	public const string ICON_ID = "iconId";
	public const string HOUR = "hour";
	public const string MINUTE = "minute";
	public const string SECOND = "second";
	public const string MILLISECOND = "millisecond";
	public const string HANDLER = "handler";
	public const string REWARD_LOC = "rewardLoc";
	public const string TYPE_COINS  = "Coins";
	public const string TYPE_LIFECRYSTAL = "LifeCrystals";
	public const string TYPE_MYSTERY = "MysteryBox";
	public const string TYPE_SMYSTERY = "SuperMysteryBox";
	
	public const string EVENT_PENDING_LIST_INCREASED = "pendingListIncreased";
	#endregion
	
	#region properties
	protected List<DailyRewardDefinition> rewards;
	protected TimeSpan waitTime;
	protected List<DailyRewardDefinition> pendingRewards;
	
	public List<DailyRewardDefinition> PendingRewards
	{
		get { return pendingRewards; }
		protected set { pendingRewards = value; }
	}

	public TimeSpan WaitTime
	{ 
		set { waitTime = value; }
	}
		
	public bool IsLoaded;
	public bool LoopInEditor = false;
	public bool TriggerFacebookLoginDebug = false;
	#endregion
	
	#region lifecycle events
	// Use this for initialization
	void Start () 
	{
		// The lists are created in Start, so they exist only after Unity has run it.
		IsLoaded = false;
		rewards = new List<DailyRewardDefinition>();
		pendingRewards = new List<DailyRewardDefinition>();
	}
	#endregion
	
	#region public
	public void AddReward(DailyRewardDefinition def)
	{
		int index = 0;
		
		// Walks to the first entry whose displayId is not lower than the new one. With ids 1, 3,
		// 5, adding another 3 inserts at index 1, ahead of the existing 3.
		for(; index < rewards.Count && rewards[index].displayId < def.displayId; index++);
		 
		rewards.Insert(index, def);
	}
	
	public void CheckAndAwardRewards()
	{
		bool change = false;
		
		// Nothing here clears pendingRewards or a reward's pending state, so a reward already in
		// pendingRewards is skipped on a later call.
		for(int i = 0; i < rewards.Count; i++)
		{
			if(rewards[i].IsPending() && !pendingRewards.Contains(rewards[i]))
			{
				change = true;
				pendingRewards.Add(rewards[i]);
			}
		}
		if(change)
		{
			F_EventManager.SendEvent(EVENT_PENDING_LIST_INCREASED);
		}
	}
	
	public void LoadRewardTime(List<string> rewardIds, List<DateTime> times)
	{
		// Times are matched to ids by position. Only the first reward with a matching rewardId
		// gets the time; an unknown id is logged and changes nothing.
		for(int k = 0; k < rewardIds.Count; k++)
		{
			bool found = false;
			for(int i = 0; i < rewards.Count; i++)
			{
				if(rewardIds[k] == rewards[i].rewardId)
				{
					rewards[i].pendingTime = times[k];
					found = true;
					break;
				}
			}
			if(!found)
			{
				ErrorHandler.LogError("DailyRewardManager - LoadRewardTime - RewardId(" + rewardIds[k] + ") not found");
			}
		}
	}
		
	protected void Award(DailyRewardDefinition def)
	{		
		int amount = def.amount;
				
		// Both location arguments of the tracking call below get "design" in the design scene, and
		// "DailyReward" everywhere else.
		string location = DashApplication.GetSceneName() == DashConstants.DESIGN_GAME_OBJECT_NAME ? DashConstants.DESIGN_GAME_OBJECT_NAME : "DailyReward";
		switch(def.type)
		{
			case TYPE_COINS:
			{
				// The before and after balances are passed to tracking: 100 coins plus a 50-coin
				// reward reports 100 and 150.
				int coinsBeforePurchase = DashApplication.GetCoins();
				int coinsAfterPurchase = coinsBeforePurchase + amount;
				DashApplication.SetCoins(coinsAfterPurchase);
			
				DashUtility.TrackStoreUsageInsight("DailyReward", "Coins", "None", coinsBeforePurchase, coinsAfterPurchase, location, location, 
					DashConstants.TypeOfUse.BuyCurrency, DashConstants.TypeOfItem.Coins, DashConstants.TypeOfGain.Quest);
				
				TrackingManager.CurrencyGain(DashConstants.TRACKER_PATH, (int) in_CURRENCY_GAIN_SOURCE.quest, (int) in_CURRENCY_GAIN_CATEGORY.login_reward_coin, 
					amount, "coins", (int) DashConstants.TypeOfUse.BuyCurrency);
				
				DashApplication.SaveData();
			}
			break;
			
			case TYPE_LIFECRYSTAL:
			{
				int lifeCrystalBeforePurchase = DashApplication.GetLifeCrystals();
				int lifeCrystalAfterPurchase = lifeCrystalBeforePurchase + amount;
				DashApplication.SetLifeCrystals(lifeCrystalAfterPurchase);
			
				DashUtility.TrackStoreUsageInsight("DailyReward", "LifeCrystals", "None", lifeCrystalBeforePurchase, lifeCrystalAfterPurchase, location, location, 
					DashConstants.TypeOfUse.BuyCurrency, DashConstants.TypeOfItem.LifeCrystals, DashConstants.TypeOfGain.Quest);
				
				TrackingManager.CurrencyGain(DashConstants.TRACKER_PATH, (int) in_CURRENCY_GAIN_SOURCE.quest, (int) in_CURRENCY_GAIN_CATEGORY.login_reward_crystal, 
					amount, "crystal", (int) DashConstants.TypeOfUse.BuyCurrency);
				
				DashApplication.SaveData();
			}
			break;
			
			case TYPE_MYSTERY:
			{
				// A regular box sets BeganMBRewardSequence to true, while the super box case sets
				// it to false.
				DashApplication.saveData.IncrementMysteryBoxCount();
				DashApplication.saveData.BeganMBRewardSequence = true;
				
				TrackingManager.CarouselReward(DashConstants.TRACKER_PATH, (int) in_CAROUSEL_REWARD_CATEGORY.login_reward_mystery);
				TrackingManager.FillInStockpileUsageInsight("DailyReward", (int) DashConstants.TypeOfGain.Quest, 1);
				DashApplication.SaveData();
			}
			break;
			
			case TYPE_SMYSTERY:
			{
				DashApplication.saveData.IncrementSuperBoxCount();
				DashApplication.saveData.BeganMBRewardSequence = false;
				
				TrackingManager.SuperMysteryBox(DashConstants.TRACKER_PATH, (int) in_SUPER_MYSTERY_BOX_CATEGORY.login_reward_super);
				TrackingManager.FillInStockpileUsageInsight("DailyReward", (int) DashConstants.TypeOfGain.Quest, 2);
				DashApplication.SaveData();
			}
			break;
			
			// An unknown type is logged and grants nothing, and no save is made.
			default:
			{
				ErrorHandler.LogError("DailyRewardManager: Award - RewardId(" + def.rewardId + ")\nUnknown type(" + def.type + ") in information." );
			}
			break;
		}
	}
	#endregion
}
