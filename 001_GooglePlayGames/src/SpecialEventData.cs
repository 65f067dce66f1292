using UnityEngine;
using SimpleJSON;

public class SpecialEventData 
{
	public string eventID;
	public string mapNodeID;
	public string leaderboardSetID;

	
	/// <summary>
	/// Start and end dates arrive as strings, alongside node and leaderboard set IDs.
	/// </summary>
	public SpecialEventData(string event_id, string event_start_date, string event_end_date, string node_id, string leaderboard_set)
	{
	}
}
