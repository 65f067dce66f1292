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
		StatTracker.Instance.Init();
		GenerateMissionsForCharacter(PlayerInfo.Instance.CurrentRiderId);
	}
	
	/// <summary>
	/// Opens the objectives of the first story whose reward the player has not had and that the
	/// rider may play; objectives already done open complete.
	/// </summary>
	private void GenerateMissionsForCharacter(string characterId) 
	{
		activeMissions.Clear();
		List<string> finished = new List<string>(PersistentDataManager.settings.finishedStoryRewardArray ?? new string[0]);
		StoryData story = StatTracker.Instance.StoryMissionSets.Find(item => !finished.Contains(item.setId));
		if (story == null || (story.requiredCharacterId != StoryData.NO_REQUIRED_CHARACTER && story.requiredCharacterId != characterId))
		{
			return;
		}
		PlayerInfo.Instance.activeStoryArcUniqueId = story.setId;
		List<string> completed = PlayerInfo.Instance.completedMissions ?? new List<string>();
		foreach (MissionData missionData in story.missions)
		{
			AddActiveMission(missionData, null);
			if (completed.Contains(missionData.missionId))
			{
				activeMissions[activeMissions.Count - 1].completion = 1f;
				activeMissions[activeMissions.Count - 1].complete = true;
			}
		}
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
	
	/// <summary>
	/// A skipped objective (its skip paid for) counts as done.
	/// </summary>
	public void SkipMission(string missionId)
	{
		MissionProgress mission = activeMissions.Find(item => item.missionData.missionId == missionId);
		if (mission == null || mission.complete)
		{
			return;
		}
		mission.Skipped = true;
		mission.completion = 1f;
		CheckMissionCompletion();
	}	
	
	/// <summary>
	/// Keeps each objective done in the save and pays it; once all are done, the story mission is.
	/// </summary>
	private void CheckCompletion()
	{
		if (PlayerInfo.Instance.completedMissions == null)
		{
			PlayerInfo.Instance.completedMissions = new List<string>();
		}
		bool advanced = false;
		foreach (MissionProgress mission in activeMissions.ToArray())
		{
			if (mission.complete && !PlayerInfo.Instance.completedMissions.Contains(mission.missionData.missionId))
			{
				PlayerInfo.Instance.completedMissions.Add(mission.missionData.missionId);
				GiveReward(GetActiveMissionProgress(mission.missionData.missionId));
				F_Event.DispatchEvent(STORY_ADVANCED, mission.missionData.missionId);
				advanced = true;
			}
		}
		if (advanced && activeMissions.TrueForAll(item => item.complete))
		{
			CompleteMission();
		}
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
		CheckCompletion();
	}
	
	/// <summary>
	/// Pays an objective's own reward, once: the claim is kept in the save.
	/// </summary>
	private void GiveReward(StatProgress progress)
	{
		PlayerInfo player = PlayerInfo.Instance;
		if (player.claimedGeneralRewards == null)
		{
			player.claimedGeneralRewards = new List<string>();
		}
		if (progress == null || progress.isRewardCollected || player.claimedGeneralRewards.Contains(progress.missionId))
		{
			return;
		}
		progress.isRewardCollected = true;
		player.claimedGeneralRewards.Add(progress.missionId);
		GiveSetReward(activeMissions.Find(item => item.missionData.missionId == progress.missionId).missionData.reward);
		PersistentDataManager.Save();
	}
	
	/// <summary>
	/// A finished story whose reward is not had yet waits to be claimed, and its reward buttons
	/// are told.
	/// </summary>
	private void CheckStoryClaimable()
	{
		MissionSetData missionSet = activeMissions.Count > 0 ? activeMissions[0].missionData.missionSet : null;
		if (missionSet == null || !activeMissions.TrueForAll(item => item.complete))
		{
			return;
		}
		Settings settings = PersistentDataManager.settings;
		List<string> finished = new List<string>(settings.finishedStoryRewardArray ?? new string[0]);
		List<string> pending = new List<string>(settings.pendingStoryRewardArray ?? new string[0]);
		if (finished.Contains(missionSet.setId))
		{
			return;
		}
		if (!pending.Contains(missionSet.setId))
		{
			pending.Add(missionSet.setId);
			settings.pendingStoryRewardArray = pending.ToArray();
			PersistentDataManager.Save();
		}
		StoryMissionClaimableEvent claimable = new StoryMissionClaimableEvent();
		claimable.missionSet = missionSet;
		F_Event.DispatchEvent(STORY_REWARD_CLAIMABLE, claimable);
	}
	
	/// <summary>
	/// Pays the finished story's reward, once, moves the story on and opens the next one.
	/// </summary>
	public void OnAllMissionRewardsCollected() {
		MissionSetData missionSet = activeMissions.Count > 0 ? activeMissions[0].missionData.missionSet : null;
		if (missionSet == null || !activeMissions.TrueForAll(item => item.complete))
		{
			return;
		}
		Settings settings = PersistentDataManager.settings;
		List<string> finished = new List<string>(settings.finishedStoryRewardArray ?? new string[0]);
		if (finished.Contains(missionSet.setId))
		{
			return;
		}
		finished.Add(missionSet.setId);
		settings.finishedStoryRewardArray = finished.ToArray();
		List<string> pending = new List<string>(settings.pendingStoryRewardArray ?? new string[0]);
		pending.Remove(missionSet.setId);
		settings.pendingStoryRewardArray = pending.ToArray();
		foreach (MissionReward reward in missionSet.reward)
		{
			GiveSetReward(reward);
		}
		EarnStoryProgress(1);
		PersistentDataManager.Save();
		F_Event.DispatchEvent(STORY_COMPLETE, missionSet.setId);
		GenerateMissions();
	}
	
	private void CompleteMission()
	{
		F_Event.DispatchEvent(STORY_MISSION_COMPLETE, activeMissions[0].missionData.missionSet.setId);
		CheckStoryClaimable();
	}
}
