using SimpleJSON;
using UnityEngine;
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
	}

	private void ParseTeams(JSONNode root)
	{
	}


	public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
	{
	}
}
