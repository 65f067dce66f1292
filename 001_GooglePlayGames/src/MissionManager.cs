using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each subclass passes itself as T, for example AchievementManager :
/// MissionManager&lt;AchievementManager&gt;.
/// </summary>
public abstract class MissionManager<T> : SingletonManager<T>, F_EventListener where T : BaseMonoBehaviour 
{
	/// <summary>
	/// Write-only from outside; derived managers raise the flag here, and the field itself stays
	/// private.
	/// </summary>
	public bool	 IsSaveNeeded { set { isSaveNeeded = value; } }
	private bool isSaveNeeded = false;
	
	
	/// <summary>
	/// Null until set. Because this sits in a generic class, each closed MissionManager&lt;T&gt;
	/// type holds its own separate copy of this list.
	/// </summary>
	public static List<MissionReward> grantedSetRewards = null;//is static because we want to notify two different managers simultaneously

	/// <summary>
	/// Pairs one mission with how far it has progressed.
	/// </summary>
	public class MissionProgress
	{
		public MissionData	missionData;
		public float		completion;
		public bool			complete;
		public bool			Skipped;
		public bool			Failed;
		/// <summary>
		/// The place reached, or -1 while the mission has none.
		/// </summary>
		public int			rank = -1;
		/// <summary>
		/// The crystals a skip costs; 0 or less means it cannot be skipped.
		/// </summary>
		public int			cost;

		public MissionData MissionData
		{
			get { return missionData; }
		}

		/// <summary>
		/// How far the mission has got, from 0 to 1: its completion.
		/// </summary>
		public float FractionOfQuantityObtained
		{
			get { return completion; }
		}

		/// <summary>
		/// "complete" once the mission is complete, "pursue" before.
		/// </summary>
		public string missionStatus
		{
			get { return complete ? "complete" : "pursue"; }
		}

		public Cost GetSkipCost()
		{
			return new Cost(0, cost, null);
		}
	}
	
	/// <summary>
	/// The state of the current set of missions: being played, failed or skipped.
	/// </summary>
	public enum MissionState
	{
		Active,
		Failed,
		Skipped
	}

	/// <summary>
	/// The names of the events a mission manager sends.
	/// </summary>
	public static class Event
	{
		public const string MISSION_COMPLETE = "MissionComplete";
	}
	
	public abstract void							GenerateMissions();
	public abstract List<MissionProgress>			GetActiveMissions();
	public abstract StatProgress					GetActiveMissionProgress(string missionId);
	protected abstract void							UpdateMissionProgressForStat(string statId, string statParameter, float statValue);

	/// <summary>
	/// The stat value reached so far on the mission with this id among missions, or null when none
	/// of them has it.
	/// </summary>
	protected StatProgress GetMissionProgress(List<MissionProgress> missions, string missionId)
	{
		MissionProgress mission = missions.Find(item => item.missionData.missionId == missionId);
		if (mission == null)
		{
			return null;
		}
		StatProgress progress = new StatProgress();
		progress.missionId = missionId;
		progress.statValues = new Dictionary<string, double> { { mission.missionData.statId, mission.completion * mission.missionData.statValue } };
		progress.isSkipped = mission.Skipped;
		return progress;
	}
			
	protected virtual void Init()
	{
	}
	
	protected override void Start()
	{
		F_Event.RegisterEventListener(StatTracker.STATCHANGED_EVENT, this, OnStatChanged);
	}

	public static void GiveSetReward(MissionReward reward) 
	{
	}
	
	private void OnStatChanged(EventParamsInfo epi)
	{
		UpdateMissionProgressForStat(epi.GetString(EventParamsInfo.PARAM_STAT), (string)epi.parameters[1], (float)epi.value);
	}
	
	private void OnGameStart(EventParamsInfo epi)
	{
	}
	
	protected void SaveIfNotInGameplay()
	{
		// Skips the write during a run, and also when no DashGameManager instance exists.
		if( DashGameManager.instance && DashGameManager.instance.IsPlaying == false )
		{
			PersistentDataManager.Save();
		}
	}
	
	public void ResetSingleRunMissions() 
	{
	}
	
	private void ResetSingleRunMission(MissionProgress mission)
	{
	}

	public void ResetOnDamageMissions() {
	}
	
	private void ResetOnDamageMission(MissionProgress mission)
	{
	}
}
