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
		activeMissions.RemoveAll(item => item.missionData.missionId == missionID);
		activeMissionIDs.Remove(missionID);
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
		activeMissionIDs = new List<string>();
		storyMissionsSentToHUD = new List<string>();
		midLevelProgress = new Dictionary<string, StatProgress>();
		completedMissionsAtLevelStart = new List<String>();
		completedMissionsMidLevel = new List<String>();
		completedMissionsAtLevelEnd = new List<String>();
		recentlyCompletedMissions = new List<StatProgress>();

		// A save without these lists starts them empty.
		PlayerInfo player = PlayerInfo.Instance;
		if (player.completedMissions == null) player.completedMissions = new List<string>();
		if (player.completedMissionSets == null) player.completedMissionSets = new List<string>();
		if (player.claimedGeneralRewards == null) player.claimedGeneralRewards = new List<string>();
		if (player.inProgressMissions == null) player.inProgressMissions = new List<string>();
		if (player.todaysActiveMissions == null) player.todaysActiveMissions = new List<string>();

		F_Event.RegisterEventListener(F_Event.LEVEL_START, this, OnLevelStart);
		F_Event.RegisterEventListener(F_Event.LEVEL_END, this, OnLevelEnd);
		F_Event.RegisterEventListener(GameManager.PLAYER_LOSE_RACE, this, OnLevelFailure);
		F_Event.RegisterEventListener(Event.MISSION_COMPLETE, this, OnMissionComplete);
		F_Event.RegisterEventListener(COMPLETE_ALL_ENDLESS_RUNNER_TUTORIAL_MISSIONS, this, CompleteAllEndlessRunnerTutorialMissions);
		F_Event.RegisterEventListener(COMPLETE_ALL_STORY_TUTORIAL_MISSIONS, this, CompleteAllStoryTutorialMissions);
	}

	#region Difficulty_State
	/// <summary>
	/// A failed level takes back what it gave to the missions that lose their progress on a
	/// failure.
	/// </summary>
	private void OnLevelFailure(EventParamsInfo epi)
	{
		CurrentMissionState = MissionState.Failed;
		foreach (MissionProgress mission in activeMissions)
		{
			StatProgress atStart;
			if (!mission.complete && mission.missionData.doesLevelFailureDiscardProgress && midLevelProgress.TryGetValue(mission.missionData.missionId, out atStart))
			{
				double value = atStart.statValues[mission.missionData.statId];
				mission.completion = (float)(value / mission.missionData.statValue);
				PersistentDataManager.SetStat(mission.missionData.statId, (float)value);
			}
		}
	}
	
	private void OnLevelEnd(EventParamsInfo epi)
	{
		completedMissionsAtLevelEnd = activeMissions.FindAll(item => item.complete).ConvertAll(item => item.missionData.missionId);
		StarsThisRun = completedMissionsAtLevelEnd.Count;
		UniqueStarsThisRun = completedMissionsAtLevelEnd.FindAll(id => !completedMissionsAtLevelStart.Contains(id)).Count;
		PersistentDataManager.Save();
		F_Event.DispatchEvent(GENERAL_MISSION_UDPATE, new EventParamsInfo());

		// A set finished during the run is shown once the run is over.
		if (activeMissions.Count > 0 && activeMissions.TrueForAll(item => item.complete))
		{
			SendChallengeCompleteDialog();
		}
	}
	
	private void OnLevelStart(EventParamsInfo epi)
	{
		CurrentMissionState = MissionState.Active;
		completedMissionsAtLevelStart = activeMissions.FindAll(item => item.complete).ConvertAll(item => item.missionData.missionId);
		completedMissionsMidLevel.Clear();
		recentlyCompletedMissions.Clear();
		storyMissionsSentToHUD.Clear();
		midLevelProgress.Clear();
		foreach (MissionProgress mission in activeMissions)
		{
			midLevelProgress[mission.missionData.missionId] = GetActiveMissionProgress(mission.missionData.missionId);
		}
		StarsThisRun = 0;
		UniqueStarsThisRun = 0;
    }
    #endregion Difficulty_State

    #region Activate_Missions
	
	/// <summary>
	/// Opens the first general mission set the player has not finished, unless a set is open.
	/// </summary>
	public override void GenerateMissions()
	{
		StatTracker.Instance.Init();
		ExpireChallenges();
		if (activeMissions.Count > 0)
		{
			return;
		}
		foreach (MissionSetData missionSet in StatTracker.Instance.GeneralMissionSets)
		{
			if (!PlayerInfo.Instance.completedMissionSets.Contains(missionSet.setId))
			{
				ActivateMissionSet(missionSet.setId, activeCharacterId);
				return;
			}
		}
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
		AddActiveMission(new MissionData(tutorial_mission));
		activeMissionIDs.Add(tutorial_mission.missionId);
	}
    #endregion Activate_Missions
	
	#region Track_Progress
	protected override void UpdateMissionProgressForStat(string statId, string statParameter, float statValue)
	{
		// A completed mission may open the next one, so the missions are walked from a copy.
		foreach (MissionProgress mission in activeMissions.ToArray())
		{
			if (mission.missionData.statId == statId && (mission.missionData.statParameter == null || mission.missionData.statParameter == statParameter))
			{
				float reached = mission.completion * mission.missionData.statValue;
				mission.completion = Mathf.Min(statValue / mission.missionData.statValue, 1f);
				// The progress is told each time the stat passes a step of the mission's increment.
				int increment = mission.missionData.progressNotificationIncrement;
				if (mission.completion < 1f && increment > 0 && (int)(statValue / increment) > (int)(reached / increment))
				{
					F_Event.DispatchEvent(GENERAL_MISSION_PROGRESS, mission.missionData.missionId);
				}
				CheckMissionCompletion(mission.missionData.missionId, false);
			}
		}
	}
    #endregion Track_Progress

    #region Update_Progress
	/// <summary>
	/// Leaves the open set unfinished, without its rewards, and opens the next one.
	/// </summary>
	public void SkipCurrentMissionSet()
	{
		CurrentMissionState = MissionState.Skipped;
		if (activeMissionSet != null && !PlayerInfo.Instance.completedMissionSets.Contains(activeMissionSet))
		{
			PlayerInfo.Instance.completedMissionSets.Add(activeMissionSet);
		}
		ClearActiveMissionSets();
		GenerateMissions();
		PersistentDataManager.Save();
		F_Event.DispatchEvent(GENERAL_MISSION_UDPATE, new EventParamsInfo());
	}
	
	/// <summary>
	/// A skipped mission (its skip paid for) counts as done.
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
		CheckMissionCompletion(missionId, false);
	}

	private void CheckMissionCompletion(string specificMissionId, bool areLevelEndMissionsCompletable)
	{
		MissionProgress mission = activeMissions.Find(item => item.missionData.missionId == specificMissionId);
		// A mission closed by another's completion (a tutorial's dependent one) is no longer open.
		if (mission == null || mission.complete || mission.completion < 1f)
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

	/// <summary>
	/// Pays a completed mission's reward, once: the claim is kept in the save.
	/// </summary>
	private void GiveReward(StatProgress progress)
	{
		if (progress == null || progress.isRewardCollected || PlayerInfo.Instance.claimedGeneralRewards.Contains(progress.missionId))
		{
			return;
		}
		MissionProgress mission = activeMissions.Find(item => item.missionData.missionId == progress.missionId);
		if (mission == null)
		{
			return;
		}
		progress.isRewardCollected = true;
		PlayerInfo.Instance.claimedGeneralRewards.Add(progress.missionId);
		GiveSetReward(mission.missionData.reward);
		PersistentDataManager.Save();
	}
		
	/// <summary>
	/// Once the finished set's rewards are collected, they are paid and the next set opens.
	/// </summary>
	public void OnAllMissionRewardsCollected() {
		if (activeMissions.Count == 0 || !activeMissions.TrueForAll(item => item.complete))
		{
			return;
		}
		MissionSetData missionSet = StatTracker.Instance.GeneralMissionSets.Find(item => item.setId == activeMissionSet);
		if (missionSet != null && !PlayerInfo.Instance.completedMissionSets.Contains(missionSet.setId))
		{
			PlayerInfo.Instance.completedMissionSets.Add(missionSet.setId);
			foreach (MissionReward reward in missionSet.reward)
			{
				GiveSetReward(reward);
			}
			PersistentDataManager.Save();
		}
		bool wasEndless = isEndless;
		ClearActiveMissionSets();
		if (wasEndless)
		{
			ActivateEndlessRunnerMissionSet();
		}
		else
		{
			GenerateMissions();
		}
		F_Event.DispatchEvent(GENERAL_MISSION_UDPATE, new EventParamsInfo());
	}
	
	private void CompleteMissionSet()
	{
		F_Event.DispatchEvent(GENERAL_MISSION_SET_COMPLETE, new EventParamsInfo());
		if (GameState.Instance.CurrentEventState != GameState.IN_PROGRESS)
		{
			SendChallengeCompleteDialog();
		}
	}
	#endregion Update_Progress

    #region Change_Character
	
	public void ClearActiveMissionSets() {
		activeMissions.Clear();
		activeMissionIDs.Clear();
		storyMissionsSentToHUD.Clear();
		activeMissionSet = null;
		isEndless = false;
	}

	/// <summary>
	/// Opens the set's missions; those the player has already completed open complete.
	/// </summary>
	public void ActivateMissionSet(string missionSetId, string characterId) {
		MissionSetData missionSet = StatTracker.Instance.GeneralMissionSets.Find(item => item.setId == missionSetId);
		if (missionSet == null)
		{
			return;
		}
		ClearActiveMissionSets();
		activeMissionSet = missionSetId;
		activeCharacterId = characterId;
		foreach (MissionData missionData in missionSet.missions)
		{
			OpenMission(missionData);
		}
		CurrentMissionState = MissionState.Active;
		hasFiredChallengeCompleteDialog = false;
		F_Event.DispatchEvent(GENERAL_MISSION_NEW_CHALLENGE, new EventParamsInfo(missionSetId));
		CheckOpenedMissionsCompletion();
	}

	/// <summary>
	/// Opens missions of the endless runner for the player's level, up to a set's count.
	/// </summary>
	public void ActivateEndlessRunnerMissionSet() {
		ClearActiveMissionSets();
		isEndless = true;
		foreach (MissionData missionData in StatTracker.Instance.GetEndlessRunnerMissions(PlayerInfo.Instance.playerLevel))
		{
			if (activeMissions.Count < MISSIONS_IN_SET && !PlayerInfo.Instance.completedMissions.Contains(missionData.missionId))
			{
				OpenMission(missionData);
			}
		}
		CurrentMissionState = MissionState.Active;
		hasFiredChallengeCompleteDialog = false;
		F_Event.DispatchEvent(GENERAL_MISSION_NEW_CHALLENGE, new EventParamsInfo());
		CheckOpenedMissionsCompletion();
	}

	/// <summary>
	/// Opens the tutorial's missions that are not done and whose prerequisite is: the tutorial's
	/// current stage.
	/// </summary>
	public void ActivateTutorialMissions() {
		ClearActiveMissionSets();
		List<string> completed = PlayerInfo.Instance.completedMissions;
		foreach (TutorialMissionData tutorialMission in StatTracker.Instance.TutorialMissions)
		{
			if (!completed.Contains(tutorialMission.missionId) && (tutorialMission.preRequisiteMission == null || completed.Contains(tutorialMission.preRequisiteMission)))
			{
				AddActiveTutorialMission(tutorialMission);
			}
		}
		CurrentMissionState = MissionState.Active;
	}

	/// <summary>
	/// Once all are open, a mission opened at its target completes, as its stat's next change
	/// would complete it.
	/// </summary>
	private void CheckOpenedMissionsCompletion()
	{
		foreach (MissionProgress mission in activeMissions.ToArray())
		{
			CheckMissionCompletion(mission.missionData.missionId, false);
		}
	}

	private void OpenMission(MissionData missionData)
	{
		AddActiveMission(missionData);
		activeMissionIDs.Add(missionData.missionId);
		if (PlayerInfo.Instance.completedMissions.Contains(missionData.missionId))
		{
			MissionProgress mission = activeMissions[activeMissions.Count - 1];
			mission.completion = 1f;
			mission.complete = true;
		}
		else
		{
			// It shows what its stat has reached, as the stat's next change would compute it.
			MissionProgress mission = activeMissions[activeMissions.Count - 1];
			mission.completion = Mathf.Min(DashApplication.saveData.PlayerStats.GetStat(missionData.statId) / missionData.statValue, 1f);
			if (!PlayerInfo.Instance.inProgressMissions.Contains(missionData.missionId))
			{
				PlayerInfo.Instance.inProgressMissions.Add(missionData.missionId);
			}
		}
	}
    #endregion Change_Character

    #region Standard_EndlessChallenges

    //there has to be two of these - if in run (world map), and if not in run (game end)
    private void OnMissionComplete(EventParamsInfo epi)
    {
		// The other mission managers send the same event for their own missions.
		string missionId = epi.value as string;
		MissionProgress mission = activeMissions.Find(item => item.missionData.missionId == missionId);
		if (mission == null)
		{
			return;
		}
		if (!PlayerInfo.Instance.completedMissions.Contains(missionId))
		{
			PlayerInfo.Instance.completedMissions.Add(missionId);
		}
		RemoveMissionIdFromProgressList(missionId);
		StatProgress progress = GetActiveMissionProgress(missionId);
		recentlyCompletedMissions.Add(progress);

		// In a run the HUD is told once; otherwise the world map shows it.
		if (GameState.Instance.CurrentEventState == GameState.IN_PROGRESS)
		{
			completedMissionsMidLevel.Add(missionId);
			if (!storyMissionsSentToHUD.Contains(missionId))
			{
				storyMissionsSentToHUD.Add(missionId);
				F_Event.DispatchEvent(GENERAL_MISSION_SATISFIED, missionId);
			}
		}

		if (StatTracker.Instance.TutorialMissions.Exists(item => item.missionId == missionId))
		{
			HandleTutorialMissionComplete(missionId);
		}
		GiveReward(progress);
		F_Event.DispatchEvent(GENERAL_MISSION_COMPLETED, missionId);
    }

	/// <summary>
	/// A tutorial mission done sends its event, drops the missions it made needless and opens the
	/// ones waiting on it: the tutorial moves to its next stage.
	/// </summary>
    private void HandleTutorialMissionComplete(string mission_complete_ID)
    {
		List<TutorialMissionData> tutorialMissions = StatTracker.Instance.TutorialMissions;
		TutorialMissionData completed = tutorialMissions.Find(item => item.missionId == mission_complete_ID);
		if (completed.dispatchEvent != null)
		{
			F_Event.DispatchEvent(completed.dispatchEvent, new EventParamsInfo(mission_complete_ID));
		}
		if (completed.resumeGame)
		{
			PauseManager.Instance.PauseGame = false;
		}
		RemoveTutorialDependentMissions(mission_complete_ID);
		foreach (TutorialMissionData next in tutorialMissions)
		{
			if (next.preRequisiteMission == mission_complete_ID && !PlayerInfo.Instance.completedMissions.Contains(next.missionId))
			{
				AddActiveTutorialMission(next);
				if (next.pauseGame)
				{
					PauseManager.Instance.PauseGame = true;
				}
			}
		}
		Tutorial.AdvanceStage();
    }

	private void CompleteAllEndlessRunnerTutorialMissions(EventParamsInfo epi)
	{
		CompleteTutorialMissions();
		F_Event.DispatchEvent(Tutorial.ENDLESS_RUNNER_TUTORIAL_COMPLTED, new EventParamsInfo());
		ActivateEndlessRunnerMissionSet();
	}
	private void CompleteAllStoryTutorialMissions(EventParamsInfo epi)
	{
		CompleteTutorialMissions();
		GenerateMissions();
	}

	/// <summary>
	/// Counts every tutorial mission as completed and closes the open ones.
	/// </summary>
	private void CompleteTutorialMissions()
	{
		foreach (TutorialMissionData tutorialMission in StatTracker.Instance.TutorialMissions)
		{
			if (!PlayerInfo.Instance.completedMissions.Contains(tutorialMission.missionId))
			{
				PlayerInfo.Instance.completedMissions.Add(tutorialMission.missionId);
			}
			RemoveMissionFromActiveMissions(tutorialMission.missionId);
		}
		PersistentDataManager.Save();
	}

	/// <summary>
	/// Closes the open tutorial missions that only matter until the mission given is done.
	/// </summary>
	private void RemoveTutorialDependentMissions(string dependent_missionID)
	{
		foreach (TutorialMissionData tutorialMission in StatTracker.Instance.TutorialMissions)
		{
			if (tutorialMission.dependentMission == dependent_missionID)
			{
				RemoveMissionFromActiveMissions(tutorialMission.missionId);
			}
		}
	}

	/// <summary>
	/// Finishing the tutorial's track finishes the story tutorial's missions.
	/// </summary>
	public void DetermineIfPlayerCompletedStoryTutorial(string map_node_id)
    {
		List<string> completedNodes = PlayerInfo.Instance.completedMapNodes;
		if (map_node_id == PersistentDataManager.TUTORIAL_LEVEL && completedNodes != null && completedNodes.Contains(map_node_id))
		{
			CompleteAllStoryTutorialMissions(new EventParamsInfo(map_node_id));
		}
    }

	
	#endregion Standard_EndlessChallenges

    protected void RemoveMissionIdFromProgressList(string missionId) {
		PlayerInfo.Instance.inProgressMissions.Remove(missionId);
	}

	/// <summary>
	/// At the day's end the daily challenges can be done, and paid, again: they are today's.
	/// </summary>
	public void ExpireChallenges()
	{
		Settings settings = PersistentDataManager.settings;
		if (DateTime.Now < settings.challengeExpireTime)
		{
			return;
		}
		settings.challengeExpireTime = DateTime.Today.AddDays(1);
		PlayerInfo player = PlayerInfo.Instance;
		player.todaysActiveMissions.Clear();
		foreach (MissionData challenge in StatTracker.Instance.DailyChallenges)
		{
			player.completedMissions.Remove(challenge.missionId);
			player.claimedGeneralRewards.Remove(challenge.missionId);
			player.todaysActiveMissions.Add(challenge.missionId);
		}
	}
	
	/// <summary>
	/// Starts the open missions again from nothing; with discardAll, every mission and set the
	/// player has done is forgotten too.
	/// </summary>
	public void ClearProgress(bool discardAll = false)
	{
		foreach (MissionProgress mission in activeMissions)
		{
			if (discardAll || !mission.complete)
			{
				mission.completion = 0f;
				mission.complete = false;
			}
		}
		if (discardAll)
		{
			PlayerInfo player = PlayerInfo.Instance;
			player.completedMissions.Clear();
			player.completedMissionSets.Clear();
			player.claimedGeneralRewards.Clear();
			player.inProgressMissions.Clear();
			ClearActiveMissionSets();
			GenerateMissions();
		}
		PersistentDataManager.Save();
	}
	
	/// <summary>
	/// Tells, once, that the open set is done, and opens the window that pays its rewards.
	/// </summary>
	protected void SendChallengeCompleteDialog()
	{
		if (hasFiredChallengeCompleteDialog || (activeMissionSet == null && !isEndless))
		{
			return;
		}
		hasFiredChallengeCompleteDialog = true;
		F_Event.DispatchEvent(GENERAL_MISSION_SET_CLAIMABLE, new EventParamsInfo(activeMissionSet));
		if (areRewardsAutomaticallyClaimed)
		{
			OnAllMissionRewardsCollected();
			return;
		}
		GuiManager.OpenPopUp(typeof(ChallengeSetRewardGOPopup), false, StatTracker.Instance.GeneralMissionSets.Find(item => item.setId == activeMissionSet));
	}

}
