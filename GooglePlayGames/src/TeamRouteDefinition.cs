/// <summary>
/// The team a map node's route is raced for; a route without a team has none.
/// </summary>
public class TeamRouteDefinition
{
	public TeamDefinition Team;

	public bool HasTeams()
	{
		return Team != null;
	}
}
