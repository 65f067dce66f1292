using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.Collections.Generic;
using System;

public partial class SpecialEventsData
{
	private Dictionary<string, EventRewardSet> eventRewards = new Dictionary<string, EventRewardSet>();
	private Dictionary<string, SpecialEventData> eventData = new Dictionary<string, SpecialEventData>();
	/// <summary>
	/// Reward type names, kept apart from the reward, event and leaderboard tables.
	/// </summary>
	private string[] rewardTypes;
	private Dictionary<string, LeaderboardSet> leaderboardSets = new Dictionary<string, LeaderboardSet>();
	
	/// <summary>
	/// Success and failure callbacks are kept in separate queues, so waiting callers are answered
	/// first in, first out.
	/// </summary>
	private Queue<Action<SpecialEventData[]>> currentEventSuccessCallbacks = new Queue<Action<SpecialEventData[]>>();
	private Queue<Action> currentEventFailureCallbacks = new Queue<Action>();

	public SpecialEventsData()
	{
	}
	
	// READ-ONLY. DO NOT MODIFY DIRECTLY!
	private static SpecialEventsData instance = null;
	
	public void ParseEventDataAndPopulateTables(string assetText)
	{
	}
	
	
	private void ParseEventRewards(JSONNode json)
	{
	}

	private void ParseEventLeaderBoardTiers(JSONNode json)
	{
	}	

	private void ParseEventData(JSONNode json)
	{
	}

	public void GetActiveEvents(Action<SpecialEventData[]> success_callback, Action failure_callback)
	{
	}
	
	public void GotServerTime(DateTime server_time)
	{
	}
	
	public void FailedToGetServerTime()
	{
	}
}
