/// <summary>
/// The rider select screen's checks.
/// </summary>
public static class FathomRiderSelectControler
{
	/// <summary>
	/// True when the node's route has no team, or its team is the given one.
	/// </summary>
	public static bool VerifyTeamMatch(MapNodeDefinition mapNode, TeamDefinition team)
	{
		TeamRouteDefinition route = mapNode.GetRoute();
		return !route.HasTeams() || route.Team == team;
	}
}
