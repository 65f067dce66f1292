using System.Collections.Generic;
using SimpleJSON;

public class TeamDefinition
{
	public string 			teamId;
	public string 			displayId;
	public string 			iconId;
	public string 			storyId;
	public List<string>		riders;

	/// <summary>
	/// A static registry shared by all TeamDefinition objects; it is null until first assigned.
	/// </summary>
	private static Dictionary<string, TeamDefinition> teamDefs = null;

	public static void AddTeam(string teamId, TeamDefinition team)
	{
	}
}
