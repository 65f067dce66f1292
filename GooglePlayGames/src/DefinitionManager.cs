using System;

/// <summary>
/// The game's definitions by kind: the world drum's sectors and nodes (from
/// WorldDrumDefinitionManager), the node solved last, and the daily video rewards, which come
/// from the definition server. No server answers in this build, so no reward definitions load.
/// </summary>
public class DefinitionManager
{
	public static readonly DefinitionManager Instance = new DefinitionManager();

	/// <summary>
	/// The node registered to be unlocked, until the drum has turned to it.
	/// </summary>
	public MapNodeDefinition preSolvedMapNode;

	/// <summary>
	/// The daily video reward definitions by consecutive view; null until they have loaded.
	/// </summary>
	public DailyRewardDefinition[] RewardsDef;

	public SectorDefinition GetWorldDrumSectorDef(string sectorId)
	{
		return WorldDrumDefinitionManager.Instance.GetSectorDefinition(sectorId);
	}

	public SectorDefinition GetSector(string sectorId)
	{
		return WorldDrumDefinitionManager.Instance.GetSectorDefinition(sectorId);
	}

	/// <summary>
	/// The node at that place of the sector whose id is sectorIndex.
	/// </summary>
	public MapNodeDefinition GetNode(int sectorIndex, int nodeIndex)
	{
		return GetSector(sectorIndex.ToString()).nodeDefs[nodeIndex];
	}

	public DailyRewardDefinition GetDailyRewardsDef(int consecutiveViews)
	{
		return RewardsDef[consecutiveViews];
	}

	/// <summary>
	/// Asks the definition server for every definition under key, reporting progress as it
	/// goes. No server answers here, so progress is reported finished at once with nothing
	/// loaded, and the task returned is already done.
	/// </summary>
	public SimpleTask LoadAllOrRetrieve(string key, Action<int, int> onProgress)
	{
		onProgress(1, 1);
		return new SimpleTask(done => done(TaskStatus.COMPLETED));
	}
}
