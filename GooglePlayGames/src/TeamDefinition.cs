using System.Collections.Generic;
using System.Linq;
using SimpleJSON;

/// <summary>
/// One team: its id, display and icon ids, story and rider ids. Teams are registered by id.
/// </summary>
public class TeamDefinition
{
	public string 			teamId;
	public string 			displayId;
	public string 			iconId;
	public string 			storyId;
	public List<string>		riders;
	public UnityEngine.Color	IconBackgroundColor;

	public string ID
	{
		get { return teamId; }
	}

	public string Name
	{
		get { return displayId; }
	}

	/// <summary>
	/// The team's logo; logoArt and Icon are the same art, iconId.
	/// </summary>
	public string logoArt
	{
		get { return iconId; }
	}

	public string Icon
	{
		get { return iconId; }
	}

	/// <summary>
	/// A team reads as its list of rider ids.
	/// </summary>
	public int Count
	{
		get { return riders.Count; }
	}

	public string this[int index]
	{
		get { return riders[index]; }
	}

	/// <summary>
	/// A static registry shared by all TeamDefinition objects; it is null until first assigned.
	/// </summary>
	private static Dictionary<string, TeamDefinition> teamDefs = null;

	public static TeamDefinition GetTeam(string teamId)
	{
		return teamDefs[teamId];
	}

	/// <summary>
	/// The team the rider is on, or the first team when the rider is on none.
	/// </summary>
	public static TeamDefinition GetTeamOfRider(string riderId)
	{
		foreach (TeamDefinition team in teamDefs.Values)
		{
			if (team.riders.Contains(riderId))
			{
				return team;
			}
		}
		return teamDefs.Values.First();
	}

	public static void AddTeam(string teamId, TeamDefinition team)
	{
		if (teamDefs == null)
			teamDefs = new Dictionary<string, TeamDefinition>();
		teamDefs[teamId] = team;
	}
}
