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

	public static SpecialEventsData Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SpecialEventsData();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// Fills the event table from the special events text: {"events":[{"id", "start", "end",
	/// "node", "leaderboard_set", then the display keys}]}.
	/// </summary>
	public void ParseEventDataAndPopulateTables(string assetText)
	{
		ParseEventData(JSON.Parse(assetText));
	}
	
	
	private void ParseEventRewards(JSONNode json)
	{
	}

	private void ParseEventLeaderBoardTiers(JSONNode json)
	{
	}	

	private void ParseEventData(JSONNode json)
	{
		foreach (JSONNode node in json["events"].AsArray)
		{
			SpecialEventData data = new SpecialEventData(node["id"], node["start"], node["end"], node["node"], node["leaderboard_set"]);
			data.eventNameKey = node["name_key"];
			data.eventDetailsKey = node["details_key"];
			data.eventDescriptionKey = node["description_key"];
			data.eventBackgroundKey = node["background_key"];
			data.eventCategoryName = node["category"];
			data.eventEngineName = node["engine"];
			data.eventRequiredTeamID = node["required_team"].AsInt;
			eventData[data.eventID] = data;
		}
	}

	/// <summary>
	/// True for a loaded event whose time window holds the present.
	/// </summary>
	public bool IsEventActive(string event_id)
	{
		return eventData.ContainsKey(event_id) && eventData[event_id].eventIsActive;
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
