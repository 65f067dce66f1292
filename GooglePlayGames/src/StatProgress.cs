using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Marked serializable, but Unity's own serializer does not store Dictionary fields such as
/// statValues.
/// </summary>
[System.Serializable]
public class StatProgress
{
	public string missionId;

	public Dictionary<string,double> statValues;

	public bool isRewardCollected;
	
	public bool isSkipped;

	public bool canOnlyBeCompletedOnce;
	 
	public StatProgress()
	{
		statValues = new Dictionary<string, double>();
	}

	// This allows us to create a new mission record from an old one.
	public StatProgress(StatProgress original)
	{
		missionId = original.missionId;
		statValues = new Dictionary<string, double>(original.statValues);
		isRewardCollected = original.isRewardCollected;
		isSkipped = original.isSkipped;
		canOnlyBeCompletedOnce = original.canOnlyBeCompletedOnce;
	}
}
