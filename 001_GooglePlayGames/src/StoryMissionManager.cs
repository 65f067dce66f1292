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
	}
	
	protected override void UpdateMissionProgressForStat(string statId, string statParameter, float statValue)
	{
	}
	
	public void SkipMission(string missionId)
	{
	}	
	
	private void CheckCompletion()
	{
	}
	
	private void CheckMissionCompletion() 
	{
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
