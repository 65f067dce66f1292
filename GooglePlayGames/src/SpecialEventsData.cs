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
	/// What each tier's reward gives, by the reward's id.
	/// </summary>
	private Dictionary<string, Reward> rewardDefinitions = new Dictionary<string, Reward>();
	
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
	/// Fills the tables from the special events text: {"events":[{"id", "start", "end", "node",
	/// "leaderboard_set", then the display keys}], "rewards":[{"event", "records":[{"tier",
	/// "reward", "type", "amount"}]}], "leaderboard_sets":[{"id", "tiers":[{"tier", "start",
	/// "end"}]}]}.
	/// </summary>
	public void ParseEventDataAndPopulateTables(string assetText)
	{
		JSONNode json = JSON.Parse(assetText);
		ParseEventData(json);
		ParseEventRewards(json);
		ParseEventLeaderBoardTiers(json);
	}
	
	/// <summary>
	/// Each event's rewards by tier; a record's type is a Reward.Item.ItemType name and its amount
	/// the count given.
	/// </summary>
	private void ParseEventRewards(JSONNode json)
	{
		rewardTypes = Enum.GetNames(typeof(Reward.Item.ItemType));
		foreach (JSONNode setNode in json["rewards"].AsArray)
		{
			EventRewardSet rewardSet = new EventRewardSet();
			rewardSet.eventID = setNode["event"];
			foreach (JSONNode recordNode in setNode["records"].AsArray)
			{
				EventRewardRecord record = new EventRewardRecord(recordNode);
				rewardSet.eventRewardRecords[record.tier] = record;

				Reward.Item item = new Reward.Item();
				item.type = (Reward.Item.ItemType)Array.IndexOf(rewardTypes, (string)recordNode["type"]);
				item.value = recordNode["amount"];
				item.parameter = record.rewardStringID;
				item.iconId = record.rewardStringID;
				Reward reward = new Reward();
				reward.rewardId = record.rewardStringID;
				reward.icon = record.rewardStringID;
				reward.description = record.rewardStringID;
				reward.rewardItems = new List<Reward.Item> { item };
				rewardDefinitions[reward.rewardId] = reward;
			}
			eventRewards[rewardSet.eventID] = rewardSet;
		}
	}

	/// <summary>
	/// Each leaderboard set's tiers, with the span of ranks each covers, in order.
	/// </summary>
	private void ParseEventLeaderBoardTiers(JSONNode json)
	{
		foreach (JSONNode setNode in json["leaderboard_sets"].AsArray)
		{
			JSONArray tiers = setNode["tiers"].AsArray;
			LeaderboardSet leaderboardSet = new LeaderboardSet(tiers.Count);
			leaderboardSet.leaderboardSetID = setNode["id"];
			for (int i = 0; i < tiers.Count; i++)
			{
				leaderboardSet.leaderboardRecords[i] = new EventTierRecord(tiers[i]["tier"], tiers[i]["start"], tiers[i]["end"]);
			}
			leaderboardSets[leaderboardSet.leaderboardSetID] = leaderboardSet;
		}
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

	/// <summary>
	/// The loaded event with that id, or null.
	/// </summary>
	public SpecialEventData GetEventData(string event_id)
	{
		SpecialEventData data;
		eventData.TryGetValue(event_id, out data);
		return data;
	}

	/// <summary>
	/// The event's rewards by tier, or null for an event without rewards.
	/// </summary>
	public EventRewardSet GetEventRewards(string event_id)
	{
		EventRewardSet rewardSet;
		eventRewards.TryGetValue(event_id, out rewardSet);
		return rewardSet;
	}

	public LeaderboardSet GetLeaderboardSet(string leaderboard_set_id)
	{
		LeaderboardSet leaderboardSet;
		leaderboardSets.TryGetValue(leaderboard_set_id, out leaderboardSet);
		return leaderboardSet;
	}

	/// <summary>
	/// What the event gives for that tier, or null when the tier has no reward.
	/// </summary>
	public Reward GetTierReward(string event_id, string tier)
	{
		EventRewardSet rewardSet = GetEventRewards(event_id);
		EventRewardRecord record;
		Reward reward = null;
		if (rewardSet != null && rewardSet.eventRewardRecords.TryGetValue(tier, out record))
		{
			rewardDefinitions.TryGetValue(record.rewardStringID, out reward);
		}
		return reward;
	}

	/// <summary>
	/// The rewards earned by finishing the event at that leaderboard rank: the reward of the tier
	/// whose span holds the rank; none outside every tier.
	/// </summary>
	public List<Reward> GetRankRewards(string event_id, int rank)
	{
		List<Reward> rewards = new List<Reward>();
		SpecialEventData data = GetEventData(event_id);
		LeaderboardSet leaderboardSet = data == null ? null : GetLeaderboardSet(data.leaderboardSetID);
		if (leaderboardSet == null)
		{
			return rewards;
		}
		foreach (EventTierRecord tierRecord in leaderboardSet.leaderboardRecords)
		{
			Reward reward = GetTierReward(event_id, tierRecord.tier);
			if (rank >= tierRecord.leaderBoardStartRank && rank <= tierRecord.leaderBoardEndRank && reward != null)
			{
				rewards.Add(reward);
			}
		}
		return rewards;
	}

	/// <summary>
	/// Answers with the events active at the server's time; callers waiting together are answered
	/// in turn.
	/// </summary>
	public void GetActiveEvents(Action<SpecialEventData[]> success_callback, Action failure_callback)
	{
		currentEventSuccessCallbacks.Enqueue(success_callback);
		currentEventFailureCallbacks.Enqueue(failure_callback);
		SingletonManager<LeaderboardManager>.Instance.GetServerTime(GotServerTime, FailedToGetServerTime);
	}
	
	public void GotServerTime(DateTime server_time)
	{
		List<SpecialEventData> active = new List<SpecialEventData>();
		foreach (SpecialEventData data in eventData.Values)
		{
			if (data.eventIsActive && server_time < data.eventEndTimeUTC)
			{
				active.Add(data);
			}
		}
		currentEventFailureCallbacks.Clear();
		while (currentEventSuccessCallbacks.Count > 0)
		{
			currentEventSuccessCallbacks.Dequeue()(active.ToArray());
		}
	}
	
	public void FailedToGetServerTime()
	{
		currentEventSuccessCallbacks.Clear();
		while (currentEventFailureCallbacks.Count > 0)
		{
			currentEventFailureCallbacks.Dequeue()();
		}
	}
}
