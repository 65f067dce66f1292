using System.Collections.Generic;
using UnityEngine;

public class AchievementManager : MissionManager<AchievementManager> 
{
	//New achievement
	public const string ACHIEVEMENT_CLAIMABLE = "AchievementClaimable";
	/// <summary>
	/// Listeners match this exact string, which is spelled "AchievemntClaimed"; changing the value
	/// changes the event name.
	/// </summary>
	public const string ACHIEVEMENT_CLAIMED = "AchievemntClaimed";
	public const string PARAM_ACHIEVEMENT_STATE = "achievementState";
	public const string PARAM_SUB_TASK = "subTask";
	public const string CLAIMABLE = "claimable";
	public const string UNCLAIMABLE = "unclaimable";
	
	[HideInInspector]
	private bool areRewardsAutomaticallyClaimed = false;
	private List<MissionProgress> activeAchievements = new List<MissionProgress>();
	public AchievementManager()
	{
		// Called from the constructor, so Init runs before any Start method on this object.
		this.Init();
	}
	
	public override void GenerateMissions() 
	{
	}
	
	private void AddActiveAchievement(AchievementData missionData)
	{
		// Each newly added achievement starts tracking at zero completion.
		MissionManager<AchievementManager>.MissionProgress progress = new MissionManager<AchievementManager>.MissionProgress();
		progress.missionData = missionData;
		progress.completion = 0;
		activeAchievements.Add(progress);
	}

	public override List<MissionProgress> GetActiveMissions()
	{
		return activeAchievements;
	}

	/// <summary>
	/// The stat value reached so far on the active achievement with this id, or null when none is
	/// active.
	/// </summary>
	public override StatProgress GetActiveMissionProgress(string missionId)
	{
		return GetMissionProgress(activeAchievements, missionId);
	}
	
	protected override void UpdateMissionProgressForStat(string statId, string statParameter, float statValue)
	{
		foreach (MissionProgress mission in activeAchievements)
		{
			if (mission.missionData.statId == statId && (mission.missionData.statParameter == null || mission.missionData.statParameter == statParameter))
			{
				mission.completion = Mathf.Min(statValue / mission.missionData.statValue, 1f);
			}
		}
		CheckMissionCompletion();
	}
	
	private void CheckCompletion()
	{
	}
	
	private void CheckMissionCompletion() 
	{
		foreach (MissionProgress mission in activeAchievements)
		{
			if (!mission.complete && mission.completion >= 1f)
			{
				mission.complete = true;
				F_Event.DispatchEvent(Event.MISSION_COMPLETE, mission.missionData.missionId);
			}
		}
	}
	
	private void MakeClaimable(string achievementId)
	{
	}
	public void GiveReward(string achievementID)
	{
	}
}
