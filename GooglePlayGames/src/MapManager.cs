/// <summary>
/// The map being shown and the node selected on it. NodeStatus is how a node shows on the map.
/// </summary>
public class MapManager
{
	public enum NodeStatus
	{
		Locked,
		Highlighted,
		Playable
	}

	public static MapManager CurrentMap = new MapManager();

	public WorldDrumNode SelectedNode;
}
