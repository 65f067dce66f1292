global using StoryMissionsManager = StoryMissionManager;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Passes itself as T, so its MissionManager statics are separate from those of the general and
/// achievement managers.
/// </summary>
public class StoryMissionManager : MissionManager<StoryMissionManager>
{

	public const string STORY_MISSION_COMPLETE					= "StoryMissionComplete";
	public const string STORY_COMPLETE							= "StoryComplete";
	public const string STORY_ADVANCED							= "StoryAdvanced";
	public const string STORY_REWARD_CLAIMABLE					= "StoryRewardClaimable";

	/// <summary>
	/// The story sets of one area; the sets of the whole story are counted on in
	/// StoryInfo.CumulativeStorySetIndex.
	/// </summary>
	public const int STORY_DATA_COUNT							= 5;

	/// <summary>
	/// The crystals that skipping one story objective costs.
	/// </summary>
	public int objectiveSkipNumCrystals;

	private List<MissionProgress> activeMissions = new List<MissionProgress>();
	
	public StoryMissionManager()
	{
	}
	
	public override void GenerateMissions() 
	{
	}
	
	private void GenerateMissionsForCharacter(string characterId) 
	{
	}
	
	private void AddActiveMission(MissionData missionData, PlayerInfo.StoryArc storyArc) 
	{
		MissionProgress progress = new MissionProgress();
		progress.missionData = missionData;
		activeMissions.Add(progress);
	}

	public override List<MissionProgress> GetActiveMissions()
	{
		return activeMissions;
	}

	/// <summary>
	/// The stat value reached so far on the active story mission with this id, or null when none
	/// is active.
	/// </summary>
	public override StatProgress GetActiveMissionProgress(string missionId)
	{
		return GetMissionProgress(activeMissions, missionId);
	}

	/// <summary>
	/// The set of the story objectives being played, or null while there are none.
	/// </summary>
	public static MissionSetData GetCurrentSetData()
	{
		List<MissionManager<GeneralMissionManager>.MissionProgress> missions = StoryInfo.CurrentStoryMissions;
		return missions.Count > 0 ? missions[0].missionData.missionSet : null;
	}

	/// <summary>
	/// Counts finished story sets on the player's story.
	/// </summary>
	public void EarnStoryProgress(int storySets)
	{
		PlayerInfo.Instance.StoryInfo.CumulativeStorySetIndex += storySets;
	}

	/// <summary>
	/// Moves the player's story on to the first set of the next area.
	/// </summary>
	public void MoveToNextArea()
	{
		StoryInfo storyInfo = PlayerInfo.Instance.StoryInfo;
		storyInfo.CumulativeStorySetIndex += STORY_DATA_COUNT - storyInfo.CumulativeStorySetIndex % STORY_DATA_COUNT;
	}
	
	protected override void UpdateMissionProgressForStat(string statId, string statParameter, float statValue)
	{
		foreach (MissionProgress mission in activeMissions)
		{
			if (mission.missionData.statId == statId && (mission.missionData.statParameter == null || mission.missionData.statParameter == statParameter))
			{
				mission.completion = Mathf.Min(statValue / mission.missionData.statValue, 1f);
			}
		}
		CheckMissionCompletion();
	}
	
	public void SkipMission(string missionId)
	{
	}	
	
	private void CheckCompletion()
	{
	}
	
	private void CheckMissionCompletion() 
	{
		foreach (MissionProgress mission in activeMissions)
		{
			if (!mission.complete && mission.completion >= 1f)
			{
				mission.complete = true;
				F_Event.DispatchEvent(Event.MISSION_COMPLETE, mission.missionData.missionId);
			}
		}
	}
	
	private void GiveReward(StatProgress progress)
	{
	}
	
	private void CheckStoryClaimable()
	{
	}
	
	public void OnAllMissionRewardsCollected() {
	}
	
	private void CompleteMission()
	{
	}
}
