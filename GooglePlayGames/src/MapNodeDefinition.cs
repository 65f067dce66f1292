/// <summary>
/// One node of the world map, as the map asset defines it: its name, the gate art it opens, the
/// story node that must be complete first and its challenge set. Its status is how the drum shows
/// it.
/// </summary>
public class MapNodeDefinition
{
	public string name;
	public string gateAssetPath;
	public string prequisiteStoryComplete;
	public ChallengeSet ChallengeSet;
	public MapManager.NodeStatus status;
	/// <summary>
	/// The game mode played at the node, its region's name, and whether it is open to play.
	/// </summary>
	public string gameMode;
	public string regionName;
	public bool isUnlocked;

	private TeamRouteDefinition route = new TeamRouteDefinition();

	public string Name
	{
		get { return name; }
	}

	public TeamRouteDefinition GetRoute()
	{
		return route;
	}

	/// <summary>
	/// Marks this node as the one the drum unlocks and turns to next.
	/// </summary>
	public void RegisterForUnlock()
	{
		DefinitionManager.Instance.preSolvedMapNode = this;
	}
}
