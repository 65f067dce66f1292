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
	
	[HideInInspector]
	private bool areRewardsAutomaticallyClaimed = false;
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
	}
	
	protected override void UpdateMissionProgressForStat(string statId, string statParameter, float statValue)
	{
	}
	
	private void CheckCompletion()
	{
	}
	
	private void CheckMissionCompletion() 
	{
	}
	
	private void MakeClaimable(string achievementId)
	{
	}
	public void GiveReward(string achievementID)
	{
	}
}
