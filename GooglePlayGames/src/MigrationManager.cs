using System;
using System.Collections;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Reads the migration steps, each tagged with the version it moves saved data to, and answers
/// GameManager once they are read.
/// </summary>
public class MigrationManager : SingletonManager<MigrationManager>, ILoadable
{
	private const string MIGRATION_ASSETNAME = "migration";
	protected const string CLEAR_COMPENSATE_COINS = "migration_clear_compensate_coins";
	protected const string CLEAR_COMPENSATE_CRYSTALS = "migration_clear_compensate_crystals";
	
	/// <summary>
	/// Says how a migration reads PersistentVariableValue, which is always stored as a string.
	/// </summary>
	public enum PersistentVariableType
	{
		Int,
		Float,
		String
	}
	
	protected List<MigrationEntry> migrationEntries;
	/// <summary>
	/// FIFO: messages come out in the order they were queued.
	/// </summary>
	protected Queue<string> messageQueue;
	protected bool isSpawning;

	private LoadResponse loadResponse;

	/// <summary>
	/// "new" hides the base member, so a call through the base type does not reach this method.
	/// </summary>
	public new void SetLoadResponse (bool loadComplete, bool success = true, string message = "")
	{
		loadResponse = new LoadResponse();
		loadResponse.singleton = this;
		loadResponse.NotifyOfCompletion(loadComplete, success, message);
	}

	protected override void Start ()
	{
		base.Start();
		LoadMigration(JSON.Parse((Resources.Load(MIGRATION_ASSETNAME) as TextAsset).text));
	}
	
	private void LoadMigration (JSONNode root)
	{
		migrationEntries = new List<MigrationEntry>();
		foreach (JSONNode entryNode in root["migrations"].AsArray)
		{
			MigrationEntry entry = new MigrationEntry();
			entry.version = entryNode["version"].AsInt;
			entry.actions = new List<MigrationAction>();
			foreach (JSONNode actionNode in entryNode["actions"].AsArray)
			{
				MigrationAction action = new MigrationAction();
				action.action = (MigrationActionType)Enum.Parse(typeof(MigrationActionType), actionNode["action"]);
				action.PersistentVariableString = actionNode["PersistentVariableString"];
				if (actionNode["PersistentVariableType"] != null)
					action.PersistentVariableType = (PersistentVariableType)Enum.Parse(typeof(PersistentVariableType), actionNode["PersistentVariableType"]);
				action.PersistentVariableValue = actionNode["PersistentVariableValue"];
				action.customAction = actionNode["customAction"];
				action.parameter = actionNode["parameter"];
				entry.actions.Add(action);
			}
			migrationEntries.Add(entry);
		}
		migrationEntries.Sort();
		Migrate(PlayerInfo.Instance.version);
		SetLoadResponse(true, true, GetType().Name + ": " + migrationEntries.Count + " migrations");
	}

	/// <summary>
	/// Runs, in version order, the migrations newer than the save's version ("0.9.8" is 98), then
	/// marks the save as this build's.
	/// </summary>
	public void Migrate (string versionStr)
	{
		int savedVersion = int.Parse(versionStr.Replace(".", ""));
		foreach (MigrationEntry entry in migrationEntries)
		{
			if (entry.version > savedVersion)
			{
				PerformMigration(entry);
			}
		}
		if (PlayerInfo.Instance.version != DashConstants.BUILD_VERSION)
		{
			PlayerInfo.Instance.version = DashConstants.BUILD_VERSION;
			PersistentDataManager.Save();
		}
	}
	
	protected void PerformMigration (MigrationEntry entry)
	{
		foreach (MigrationAction action in entry.actions)
		{
			switch (action.action)
			{
				case MigrationActionType.SetPersistentVariable:
					// An int is kept as an int; a float or a string as its text.
					if (action.PersistentVariableType == PersistentVariableType.Int)
					{
						PlayerPrefs.SetInt(action.PersistentVariableString, int.Parse(action.PersistentVariableValue));
					}
					else
					{
						PlayerPrefs.SetString(action.PersistentVariableString, action.PersistentVariableValue);
					}
					break;
			}
			if (!string.IsNullOrEmpty(action.customAction))
			{
				CustomAction(action.customAction, action.parameter);
			}
		}
	}
	
	protected void CustomAction (string action, string parameter)
	{
		switch (action)
		{
			case "ClearAndCompensate":
				ClearAndCompensate(parameter);
				break;
			case "ClearMissionProgress":
				ClearMissionProgress();
				break;
			default:
				Debug.LogWarning("MigrationManager: no custom action " + action);
				break;
		}
	}
	
	/// <summary>
	/// Clears the missions' progress and makes up for it: the parameter is "coins:amount" or
	/// "crystals:amount". The player is told once loading's windows are up.
	/// </summary>
	protected void ClearAndCompensate (string parameter)
	{
		ClearMissionProgress();
		string[] parts = parameter.Split(':');
		int amount = int.Parse(parts[1]);
		if (parts[0] == MissionReward.LIFE_CRYSTALS)
		{
			PlayerInfo.Instance.lifeCrystalBalance += amount;
			QueueMessage(CLEAR_COMPENSATE_CRYSTALS);
		}
		else
		{
			PlayerInfo.Instance.coinBalance += amount;
			QueueMessage(CLEAR_COMPENSATE_COINS);
		}
		PersistentDataManager.Save();
	}

	/// <summary>
	/// Forgets every mission and set the player has done or has under way.
	/// </summary>
	protected void ClearMissionProgress ()
	{
		PlayerInfo player = PlayerInfo.Instance;
		player.completedMissions = new List<string>();
		player.completedMissionSets = new List<string>();
		player.completedMissionsHash = new List<string>();
		player.inProgressMissions = new List<string>();
		player.pendingMissions = new List<string>();
		player.claimedGeneralRewards = new List<string>();
	}
	
	/// <summary>
	/// Shows the messages one window at a time, in the order they came.
	/// </summary>
	protected void QueueMessage (string message)
	{
		if (messageQueue == null)
		{
			messageQueue = new Queue<string>();
		}
		messageQueue.Enqueue(message);
		if (!isSpawning)
		{
			ShowNextMessage();
		}
	}

	private void ShowNextMessage ()
	{
		isSpawning = messageQueue.Count > 0;
		if (isSpawning)
		{
			string message = messageQueue.Dequeue();
			Utils.CreatePopUp(message, message, delegate(string[] parameters) { ShowNextMessage(); });
		}
	}
}

/// <summary>
/// The actions that move saved data to one version; entries sort by version.
/// </summary>
public partial class MigrationEntry : IComparable<MigrationEntry>
{
	public int version;
	public List<MigrationAction> actions;

	public int CompareTo(MigrationEntry other)
	{
		return version.CompareTo(other.version);
	}
}

public class MigrationAction
{
	public MigrationActionType action;
	public string PersistentVariableString;
	public MigrationManager.PersistentVariableType PersistentVariableType;
	/// <summary>
	/// Stored as text; PersistentVariableType says how to read it.
	/// </summary>
	public string PersistentVariableValue;
	public string customAction;
	public string parameter;
}
