/// <summary>
/// Helpers on teams.
/// </summary>
public static class TeamUtils
{
	/// <summary>
	/// A team as the popups name it.
	/// </summary>
	public class TeamData
	{
		public string teamName;
	}

	/// <summary>
	/// A made-up team opposite to the given one: "Hoppo Hooligans" gives "Anti Hoppo Hooligans".
	/// </summary>
	public static TeamData CreateOppositeTeamNonsense(TeamDefinition team)
	{
		TeamData opposite = new TeamData();
		opposite.teamName = "Anti " + team.Name;
		return opposite;
	}
}
