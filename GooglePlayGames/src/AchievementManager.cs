/*
 * Tracks each achievement in the stat data as a MissionProgress and moves it through the player's
 * saved lists: active, then claimable, then completed. A stat change reaches
 * UpdateMissionProgressForStat, which sets completion. CheckMissionCompletion then flags any
 * achievement at 1 as complete and sends MISSION_COMPLETE. CheckCompletion makes each newly
 * complete one claimable through MakeClaimable, which records it, announces it and saves.
 * GiveReward, called from outside, pays a claimable achievement and drops it from tracking, and
 * GenerateMissions rebuilds the list from the saved lists, so a completed achievement is not
 * tracked again.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementManager : MissionManager<AchievementManager> 
{
	//New achievement
	public const string ACHIEVEMENT_CLAIMABLE = "AchievementClaimable";
	public const string ACHIEVEMENT_CLAIMED = "AchievemntClaimed";
	public const string PARAM_ACHIEVEMENT_STATE = "achievementState";
	public const string PARAM_SUB_TASK = "subTask";
	public const string CLAIMABLE = "claimable";
	public const string UNCLAIMABLE = "unclaimable";
	
	/// <summary>
	/// While this stays false, rewards wait for a GiveReward call; when true, MakeClaimable pays
	/// each one as soon as it becomes claimable.
	/// </summary>
	[HideInInspector]
	private bool areRewardsAutomaticallyClaimed = false;
	/// <summary>
	/// The live progress objects; player.activeAchievements keeps only their ids for the save.
	/// </summary>
	private List<MissionProgress> activeAchievements = new List<MissionProgress>();
	public AchievementManager()
	{
		this.Init();
	}
	
	/// <summary>
	/// Tracks every achievement not yet claimed; one still to be claimed opens complete.
	/// </summary>
	public override void GenerateMissions() 
	{
		StatTracker.Instance.Init();
		PlayerInfo player = PlayerInfo.Instance;
		if (player.completedAchievements == null) player.completedAchievements = new List<string>();
		if (player.claimableAchievements == null) player.claimableAchievements = new List<string>();
		// Rebuilt from scratch on each call, so ids in completedAchievements drop out.
		player.activeAchievements = new List<string>();
		activeAchievements.Clear();
		foreach (AchievementData achievement in StatTracker.Instance.Achievements)
		{
			if (player.completedAchievements.Contains(achievement.missionId))
			{
				continue;
			}
			AddActiveAchievement(achievement);
			player.activeAchievements.Add(achievement.missionId);
			if (player.claimableAchievements.Contains(achievement.missionId))
			{
				// The progress just added is the last entry; a saved claimable id opens already
				// complete, so CheckMissionCompletion does not announce it again.
				MissionProgress progress = activeAchievements[activeAchievements.Count - 1];
				progress.completion = 1f;
				progress.complete = true;
			}
		}
	}
	
	private void AddActiveAchievement(AchievementData missionData)
	{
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
				// Completion is the stat's share of the target, capped at 1: a stat of 30 against
				// a statValue of 120 gives 0.25, and 150 gives 1.
				mission.completion = Mathf.Min(statValue / mission.missionData.statValue, 1f);
			}
		}
		CheckMissionCompletion();
	}
	
	/// <summary>
	/// Every complete achievement not yet claimable becomes claimable.
	/// </summary>
	private void CheckCompletion()
	{
		// Walks a copy because MakeClaimable can call GiveReward, which removes the achievement
		// from activeAchievements.
		foreach (MissionProgress mission in activeAchievements.ToArray())
		{
			if (mission.complete && !PlayerInfo.Instance.claimableAchievements.Contains(mission.missionData.missionId))
			{
				MakeClaimable(mission.missionData.missionId);
			}
		}
	}
	
	private void CheckMissionCompletion() 
	{
		foreach (MissionProgress mission in activeAchievements)
		{
			if (!mission.complete && mission.completion >= 1f)
			{
				mission.complete = true;
				// The other mission managers receive this event too; GeneralMissionManager's
				// handler ignores ids it does not hold.
				F_Event.DispatchEvent(Event.MISSION_COMPLETE, mission.missionData.missionId);
			}
		}
		CheckCompletion();
	}
	
	/// <summary>
	/// The achievement is earned: it waits to be claimed (the save keeps it) and the world map and
	/// the badge are told.
	/// </summary>
	private void MakeClaimable(string achievementId)
	{
		PlayerInfo.Instance.claimableAchievements.Add(achievementId);
		AchievementSubTaskData subTask = new AchievementSubTaskData(achievementId);
		subTask.CanPresent = true;
		F_Event.DispatchEvent(ACHIEVEMENT_CLAIMABLE, new EventParamsInfo(achievementId).Add(PARAM_ACHIEVEMENT_STATE, CLAIMABLE).Add(PARAM_SUB_TASK, subTask));
		F_Event.DispatchEvent(AchievementBadgeManager.ACHIEVEMENT_EARNED, new EventParamsInfo(achievementId));
		if (areRewardsAutomaticallyClaimed)
		{
			GiveReward(achievementId);
		}
		PersistentDataManager.Save();
	}

	/// <summary>
	/// Pays a claimable achievement's reward, once: it is then completed and no longer tracked.
	/// </summary>
	public void GiveReward(string achievementID)
	{
		PlayerInfo player = PlayerInfo.Instance;
		MissionProgress mission = activeAchievements.Find(item => item.missionData.missionId == achievementID);
		// An id not tracked, or not claimable (including one already claimed), pays nothing, so
		// repeated calls give the reward once.
		if (mission == null || !player.claimableAchievements.Contains(achievementID))
		{
			return;
		}
		player.claimableAchievements.Remove(achievementID);
		player.completedAchievements.Add(achievementID);
		player.activeAchievements.Remove(achievementID);
		activeAchievements.Remove(mission);
		GiveSetReward(mission.missionData.reward);
		PersistentDataManager.Save();
		F_Event.DispatchEvent(ACHIEVEMENT_CLAIMED, new EventParamsInfo(achievementID).Add(PARAM_ACHIEVEMENT_STATE, UNCLAIMABLE));
		F_Event.DispatchEvent(AchievementBadgeManager.ACHIEVEMENT_CLAIMED, new EventParamsInfo(achievementID));
	}
}
