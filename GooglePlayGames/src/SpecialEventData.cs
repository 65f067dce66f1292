using UnityEngine;
using SimpleJSON;

public class SpecialEventData 
{
	public string eventID;
	public string mapNodeID;
	public string leaderboardSetID;

	/// <summary>
	/// Localization keys of the event's name, details and description, and the key of its banner.
	/// </summary>
	public string eventNameKey;
	public string eventDetailsKey;
	public string eventDescriptionKey;
	public string eventBackgroundKey;
	public string eventCategoryName;
	/// <summary>
	/// The game mode the event is played in.
	/// </summary>
	public string eventEngineName;
	public int eventRequiredTeamID;
	public SpecialEventType eventType;
	public System.DateTime eventEndTimeUTC;
	private System.DateTime eventStartTimeUTC;

	
	/// <summary>
	/// Start and end dates arrive as strings, alongside node and leaderboard set IDs.
	/// </summary>
	public SpecialEventData(string event_id, string event_start_date, string event_end_date, string node_id, string leaderboard_set)
	{
		eventID = event_id;
		mapNodeID = node_id;
		leaderboardSetID = leaderboard_set;
		eventStartTimeUTC = System.DateTime.Parse(event_start_date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
		eventEndTimeUTC = System.DateTime.Parse(event_end_date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
	}

	/// <summary>
	/// The event's id, under the name the event lists use.
	/// </summary>
	public string eventGuid
	{
		get { return eventID; }
	}

	/// <summary>
	/// True while the present lies between the event's start and end.
	/// </summary>
	public bool eventIsActive
	{
		get { return eventStartTimeUTC <= System.DateTime.UtcNow && System.DateTime.UtcNow < eventEndTimeUTC; }
	}
}
