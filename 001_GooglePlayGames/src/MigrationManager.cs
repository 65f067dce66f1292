using System;
using System.Collections;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;
using SimpleJSON;
using UnityEngine;

public class MigrationManager : SingletonManager<MigrationManager>, ILoadable
{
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
	}
	
	private void LoadMigration (JSONNode root)
	{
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

public partial class MigrationEntry : IComparable<MigrationEntry>
{
	public int version;
	public List<MigrationAction> actions;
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
