using UnityEngine;
using SimpleJSON;

/// <summary>
/// Links a reward tier to the string ID of its reward.
/// </summary>
public class EventRewardRecord 
{
	public string tier;
	public string rewardStringID;
	
	/// <summary>
	/// Reads {"tier", "reward"}: the tier's name and the id of the reward it earns.
	/// </summary>
	public EventRewardRecord(JSONNode json )
	{
		tier = json["tier"];
		rewardStringID = json["reward"];
	}
}
