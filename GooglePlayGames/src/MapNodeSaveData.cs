/// <summary>
/// The player's progress on one map node.
/// </summary>
public class MapNodeSaveData
{
	public MapNodeStatus status;
}
