using UnityEngine;

/// <summary>
/// A node on the world drum, showing one map node definition. Its object is named "Node_" and
/// the definition's name, so screens find it by name. Nodes sit DEGREE_AMOUNT apart, four to a
/// 45-degree sector.
/// </summary>
public class WorldDrumNode : MonoBehaviour
{
	public const float DEGREE_AMOUNT = 11.25f;
	public const MapManager.NodeStatus LOCKED = MapManager.NodeStatus.Locked;
	public const MapManager.NodeStatus HIGHLIGHTED = MapManager.NodeStatus.Highlighted;

	private MapNodeDefinition nodeDefinition;

	/// <summary>
	/// The status of the definition shown.
	/// </summary>
	public MapManager.NodeStatus status
	{
		get { return nodeDefinition.status; }
	}

	public void Setup(MapNodeDefinition nodeDef)
	{
		UpdateNodeLook(nodeDef);
	}

	public void UpdateNodeLook(MapNodeDefinition nodeDef)
	{
		nodeDefinition = nodeDef;
		gameObject.name = "Node_" + nodeDef.name;
	}

	/// <summary>
	/// Shows the node as the next one to play.
	/// </summary>
	public void Highlight()
	{
		nodeDefinition.status = HIGHLIGHTED;
	}
}
