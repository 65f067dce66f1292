/// <summary>
/// One sector of the world drum: its id (its place on the drum, "1" first), names, the nodes it
/// holds in order and the environment it shows. Each drum sector works on its own clone.
/// </summary>
public class SectorDefinition : System.ICloneable
{
	public string sectorId;
	public string sectorName;
	public string displayName;
	public MapNodeDefinition[] nodeDefs;
	public WorldDrumEnvironmentDefinition environmentDef;

	/// <summary>
	/// True once the sector's first node has been solved.
	/// </summary>
	public bool isFirstStoryComplete
	{
		get { return MapNodeSaveDataManager.Instance.GetOrCreateSaveData(nodeDefs[0]).status == MapNodeStatus.SOLVED; }
	}

	public object Clone()
	{
		return MemberwiseClone();
	}
}
