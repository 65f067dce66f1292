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
		SetLoadResponse(true, true, GetType().Name + ": " + migrationEntries.Count + " migrations");
	}

	public void Migrate (string versionStr)
	{
	}
	
	protected void PerformMigration (MigrationEntry entry)
	{
	}
	
	protected void CustomAction (string action, string parameter)
	{
	}
	
	protected void ClearAndCompensate (string parameter)
	{
	}

	protected void ClearMissionProgress ()
	{
	}
	
	protected void QueueMessage (string message)
	{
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
