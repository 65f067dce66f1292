using System.Collections.Generic;
using Galaxy;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// A set of missions played together, with the rewards for finishing all of them.
/// </summary>
public class MissionSetData
{
	public string setId;
	/// <summary>
	/// The rewards for finishing the whole set, separate from each MissionData's own reward.
	/// </summary>
	public MissionReward[] reward;
	public List<MissionData> missions;
	//Quest UI
	public string titleId;
	public string descriptionId;
	public ChallengeProgressBar.BarType barType;
	/// <summary>
	/// The text shown once the set is finished, teasing the next one.
	/// </summary>
	public string endTease;

	/// <summary>
	/// The same id as setId.
	/// </summary>
	public string id
	{
		get { return setId; }
	}

	public string storySetTitle
	{
		get { return titleId; }
	}

	public string storyDescription
	{
		get { return descriptionId; }
	}

	/// <summary>
	/// One slot a mission of the set.
	/// </summary>
	public int storySlots
	{
		get { return missions.Count; }
	}
	
	public MissionSetData()
    {
		reward = new MissionReward[0];
		missions = new List<MissionData>();
    }
	
	public MissionSetData(JSONNode jsonData)
    {
		setId = jsonData["setId"];
		titleId = jsonData["titleId"];
		descriptionId = jsonData["descriptionId"];
		endTease = jsonData["endTease"];
		if (jsonData["barType"] != null)
		{
			barType = (ChallengeProgressBar.BarType)System.Enum.Parse(typeof(ChallengeProgressBar.BarType), jsonData["barType"]);
		}

		List<MissionReward> rewards = new List<MissionReward>();
		foreach (JSONNode rewardNode in jsonData["reward"].AsArray)
		{
			rewards.Add(new MissionReward(rewardNode));
		}
		reward = rewards.ToArray();

		missions = new List<MissionData>();
		foreach (JSONNode missionNode in jsonData["missions"].AsArray)
		{
			missions.Add(new MissionData(missionNode, this));
		}
    }
}
