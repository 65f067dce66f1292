/// <summary>
/// Makes map nodes.
/// </summary>
public static class MapNodeFactory
{
	/// <summary>
	/// A node for the game mode the game starts in, used when no node has been picked on the map.
	/// </summary>
	public static MapNodeDefinition GetMapNodeForInitialGameMode()
	{
		MapNodeDefinition node = new MapNodeDefinition();
		node.gameMode = TetraGameTournament.Instance.CurrentGameMode;
		return node;
	}
}
