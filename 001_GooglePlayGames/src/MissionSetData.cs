using System.Collections.Generic;
using Galaxy;
using SimpleJSON;
using UnityEngine;

public class MissionSetData
{
	public string setId;
	/// <summary>
	/// The reward for finishing the whole set, separate from each MissionData's own reward.
	/// </summary>
	public MissionReward reward;
	public List<MissionData> missions;
	//Quest UI
	public string titleId;
	public string descriptionId;
	public ChallengeProgressBar.BarType barType;
	
	public MissionSetData()
    {
    }
	
	public MissionSetData(JSONNode jsonData)
    {
    }
}
