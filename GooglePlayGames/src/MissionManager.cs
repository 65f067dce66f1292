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
		F_Event.RegisterEventListener(F_Event.LEVEL_START, this, OnGameStart);
		Init();
		GenerateMissions();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		F_Event.RemoveListener(this);
	}

	/// <summary>
	/// Gives the player what the reward holds and keeps it among the granted rewards; the caller
	/// saves.
	/// </summary>
	public static void GiveSetReward(MissionReward reward) 
	{
		if (reward == null)
		{
			return;
		}
		reward.SubstituteRewardsAlreadyOwned();

		PlayerInfo player = PlayerInfo.Instance;
		player.playerExp += reward.exp;
		player.coinBalance += reward.coins;
		player.lifeCrystalBalance += reward.lifeCrystals;
		player.mysteryBoxCount += reward.mysteryBoxes;
		player.superBoxCount += reward.superMysteryBoxes;
		player.scoreMultiplier += (int)reward.scoreMultiplier;
		if (reward.isCharacterUnlock)
		{
			player.UnlockRider(reward.unlockRider);
		}
		if (reward.gliderPart != MissionReward.NO_GLIDER_PART)
		{
			player.gliderParts++;
		}
		if (reward.energyFill)
		{
			EnergyManager.Instance.RefillEnergy();
		}
		else if (reward.energy > 0)
		{
			EnergyManager.Instance.GiveEnergy(reward.energy);
		}

		if (grantedSetRewards == null)
		{
			grantedSetRewards = new List<MissionReward>();
		}
		grantedSetRewards.Add(reward);
	}
	
	private void OnStatChanged(EventParamsInfo epi)
	{
		UpdateMissionProgressForStat(epi.GetString(EventParamsInfo.PARAM_STAT), (string)epi.parameters[1], (float)epi.value);
		isSaveNeeded = true;
	}

	private void Update()
	{
		// As DailyChallengeManager does: a save flagged during a run waits for the run to end.
		if (isSaveNeeded)
		{
			SaveIfNotInGameplay();
		}
	}
	
	private void OnGameStart(EventParamsInfo epi)
	{
		ResetSingleRunMissions();
	}
	
	protected void SaveIfNotInGameplay()
	{
		// Skips the write during a run, and also when no DashGameManager instance exists.
		if( DashGameManager.instance && DashGameManager.instance.IsPlaying == false )
		{
			PersistentDataManager.Save();
			isSaveNeeded = false;
		}
	}
	
	public void ResetSingleRunMissions() 
	{
		foreach (MissionProgress mission in GetActiveMissions())
		{
			if (mission.missionData.isDoneInSingleRun)
			{
				ResetSingleRunMission(mission);
			}
		}
	}
	
	/// <summary>
	/// A mission done in one run starts each run again from nothing, its stat too; one already
	/// complete stays complete.
	/// </summary>
	private void ResetSingleRunMission(MissionProgress mission)
	{
		if (mission.complete)
		{
			return;
		}
		mission.completion = 0f;
		PersistentDataManager.SetStat(mission.missionData.statId, 0f);
	}

	public void ResetOnDamageMissions() {
		foreach (MissionProgress mission in GetActiveMissions())
		{
			if (mission.missionData.isResetOnDamage)
			{
				ResetOnDamageMission(mission);
			}
		}
	}
	
	private void ResetOnDamageMission(MissionProgress mission)
	{
		if (mission.complete)
		{
			return;
		}
		mission.completion = 0f;
		PersistentDataManager.SetStat(mission.missionData.statId, 0f);
	}
}
