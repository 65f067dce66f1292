/*
 * Loads the team definitions. UninterruptedLoad records this object as the static instance and
 * parses the teams array of the character_classes text asset. It registers each team with
 * TeamDefinition.AddTeam under its teamId, then reports completion along with the number of teams
 * read.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Reads the teams from the character classes asset into TeamDefinition's registry.
/// </summary>
public class TeamData : ILoadable
{
	private const string 					CHARACTERCLASS_ASSETNAME			= "character_classes";
	/// <summary>
	/// A single static instance that stays null until it is assigned.
	/// </summary>
	private static TeamData 				instance = null;

	private LoadResponse loadResponse;

	public void UninterruptedLoad()
	{
		instance = this;
		ParseTeams(JSON.Parse((Resources.Load(CHARACTERCLASS_ASSETNAME) as TextAsset).text));
	}

	private void ParseTeams(JSONNode root)
	{
		JSONArray teams = root["teams"].AsArray;
		foreach (JSONNode teamNode in teams)
		{
			TeamDefinition team = new TeamDefinition();
			team.teamId = teamNode["teamId"];
			team.displayId = teamNode["displayId"];
			team.iconId = teamNode["iconId"];
			team.storyId = teamNode["storyId"];
			team.riders = new List<string>();
			foreach (JSONNode rider in teamNode["riders"].AsArray)
				team.riders.Add(rider);
			// A later team with the same teamId replaces the earlier one, because AddTeam assigns
			// by key.
			TeamDefinition.AddTeam(team.teamId, team);
		}
		// Reported as complete and successful once the whole array is read, with a message such as
		// "TeamData: 4 teams".
		SetLoadResponse(true, true, GetType().Name + ": " + teams.Count + " teams");
	}


	public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
	{
		// A new LoadResponse on each call, pointing back at this loader.
		loadResponse = new LoadResponse();
		loadResponse.singleton = this;
		loadResponse.NotifyOfCompletion(loadComplete, success, message);
	}
}
