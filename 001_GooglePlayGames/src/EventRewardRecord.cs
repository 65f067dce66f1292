using UnityEngine;
using SimpleJSON;

/// <summary>
/// Links a reward tier to the string ID of its reward.
/// </summary>
public class EventRewardRecord 
{
	public string tier;
	public string rewardStringID;
	
	public EventRewardRecord(JSONNode json )
	{
	}
}
