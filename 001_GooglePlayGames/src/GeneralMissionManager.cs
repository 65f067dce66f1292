global using OpenMissionsManager = GeneralMissionManager;
global using OpenMissionManager = GeneralMissionManager;
using System;
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class GeneralMissionManager : MissionManager<GeneralMissionManager>
{
	/// <summary>
	/// Number of missions that make up one mission set.
	/// </summary>
	public const int MISSIONS_IN_SET = 3;

	//Event reactions
	public const string GENERAL_MISSION_SATISFIED		= "GeneralMissionSatisfied";
    public const string GENERAL_MISSION_COMPLETED		= "GeneralMissionCompleted";
    public const string GENERAL_MISSION_SET_COMPLETE	= "GeneralMissionSetComplete";
    public const string GENERAL_MISSION_SET_CLAIMABLE	= "GeneralMissionClaimable";
	public const string GENERAL_MISSION_PROGRESS		= "GeneralMissionProgress";
    /// <summary>
    /// Listeners must match the value exactly as written, including the "UDPATE" spelling.
    /// </summary>
    public const string GENERAL_MISSION_UDPATE          = "GENERAL_MISSION_UDPATE";
    public const string GENERAL_MISSION_NEW_CHALLENGE   = "GENERAL_MISSION_NEW_CHALLENGE";

    public const string COMPLETE_ALL_ENDLESS_RUNNER_TUTORIAL_MISSIONS = "COMPLETE_ALL_ENDLESS_RUNNER_TUTORIAL_MISSIONS";
    public const string COMPLETE_ALL_STORY_TUTORIAL_MISSIONS = "COMPLETE_ALL_STORY_TUTORIAL_MISSIONS";
	
	protected bool hasFiredChallengeCompleteDialog = false;

	public void RemoveMissionFromActiveMissions(string missionID)
	{
	}

	/// <summary>
	/// Static, so every instance shares this flag.
	/// </summary>
	protected static bool isEndless = false;
	
	//Data model
	[HideInInspector][SerializeField]private bool areRewardsAutomaticallyClaimed = false;
	private string activeCharacterId;
	private string activeMissionSet;
	private List<string> activeMissionIDs;
	private List<MissionProgress> activeMissions = new List<MissionProgress>();

	/// <summary>
	/// The state of the challenge set being played; the open missions are this manager's.
	/// </summary>
	public static MissionState CurrentMissionState;

	/// <summary>
	/// The missions of the challenge set being played: the active missions.
	/// </summary>
	public static List<MissionProgress> CurrentChallengeSetMissions
	{
		get { return Instance.GetActiveMissions(); }
	}
	
	private List<string> storyMissionsSentToHUD; 

	//Track a list of complete mission for this run
    private Dictionary<string, StatProgress> midLevelProgress;
    /// <summary>
    /// Completed-mission lists taken at level start, mid level and level end.
    /// </summary>
    private List<String> completedMissionsAtLevelStart;
    private List<String> completedMissionsMidLevel;
    private List<String> completedMissionsAtLevelEnd;
    private List<StatProgress> recentlyCompletedMissions;
    public int UniqueStarsThisRun = 0;//stars for objectives not done before until this game session
    private int starsThisRun = 0;
    /// <summary>
    /// Anyone can read it; only this class and its subclasses can set it.
    /// </summary>
    public int StarsThisRun
    {get { return starsThisRun; } protected set { starsThisRun = value; }}

	protected override void Init()
	{
	}

	#region Difficulty_State
	private void OnLevelFailure(EventParamsInfo epi)
	{
	}
	
	private void OnLevelEnd(EventParamsInfo epi)
	{
	}
	
	private void OnLevelStart(EventParamsInfo epi)
	{
    }
    #endregion Difficulty_State

    #region Activate_Missions
	
	public override void GenerateMissions()
	{
	}

	private void AddActiveMission(MissionData missionData) 
	{
		MissionProgress progress = new MissionProgress();
		progress.missionData = missionData;
		activeMissions.Add(progress);
	}

	/// <summary>
	/// Stars can be chosen as a reward once the level's missions are open: some are active.
	/// </summary>
	public bool starsCanBeElectedForReward()
	{
		return GetActiveMissions().Count > 0;
	}

	public override List<MissionProgress> GetActiveMissions()
	{
		return activeMissions;
	}

	/// <summary>
	/// The stat value reached so far on the active mission with this id, or null when none is
	/// active.
	/// </summary>
	public override StatProgress GetActiveMissionProgress(string missionId)
	{
		return GetMissionProgress(activeMissions, missionId);
	}

	private void AddActiveTutorialMission(TutorialMissionData tutorial_mission)
	{
	}
    #endregion Activate_Missions
	
	#region Track_Progress
	protected override void UpdateMissionProgressForStat(string statId, string statParameter, float statValue)
	{
		foreach (MissionProgress mission in activeMissions)
		{
			if (mission.missionData.statId == statId && (mission.missionData.statParameter == null || mission.missionData.statParameter == statParameter))
			{
				mission.completion = Mathf.Min(statValue / mission.missionData.statValue, 1f);
				CheckMissionCompletion(mission.missionData.missionId, false);
			}
		}
	}
    #endregion Track_Progress

    #region Update_Progress
	public void SkipCurrentMissionSet()
	{
	}
	
	public void SkipMission(string missionId)
	{
	}

	private void CheckMissionCompletion(string specificMissionId, bool areLevelEndMissionsCompletable)
	{
		MissionProgress mission = activeMissions.Find(item => item.missionData.missionId == specificMissionId);
		if (mission.complete || mission.completion < 1f)
		{
			return;
		}
		mission.complete = true;
		F_Event.DispatchEvent(Event.MISSION_COMPLETE, specificMissionId);
		if (activeMissions.TrueForAll(item => item.complete))
		{
			CompleteMissionSet();
		}
	}

	private void GiveReward(StatProgress progress)
	{
	}
		
	public void OnAllMissionRewardsCollected() {
	}
	
	private void CompleteMissionSet()
	{
		F_Event.DispatchEvent(GENERAL_MISSION_SET_COMPLETE, new EventParamsInfo());
	}
	#endregion Update_Progress

    #region Change_Character
	
	public void ClearActiveMissionSets() {
	}

	public void ActivateMissionSet(string missionSetId, string characterId) {
	}

	public void ActivateEndlessRunnerMissionSet() {
	}

	public void ActivateTutorialMissions() {
	}
    #endregion Change_Character

    #region Standard_EndlessChallenges

    //there has to be two of these - if in run (world map), and if not in run (game end)
    private void OnMissionComplete(EventParamsInfo epi)
    {
    }

    private void HandleTutorialMissionComplete(string mission_complete_ID)
    {
    }

	private void CompleteAllEndlessRunnerTutorialMissions(EventParamsInfo epi)
	{
	}
	private void CompleteAllStoryTutorialMissions(EventParamsInfo epi)
	{
	}

	private void RemoveTutorialDependentMissions(string dependent_missionID)
	{
	}

	public void DetermineIfPlayerCompletedStoryTutorial(string map_node_id)
    {
    }

	
	#endregion Standard_EndlessChallenges

    protected void RemoveMissionIdFromProgressList(string missionId) {
	}

	public void ExpireChallenges()
	{
	}
	
	public void ClearProgress(bool discardAll = false)
	{
	}
	
	protected void SendChallengeCompleteDialog()
	{
	}

}
