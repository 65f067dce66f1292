using System.Collections.Generic;

/// <summary>
/// The leaderboard special events the player takes part in: their states by name, the scores
/// uploaded to their leaderboards, the video id recorded for each, and the bots the player is
/// placed among. No leaderboard event is set up in this build, so there is none to take part in.
/// </summary>
public class EventController
{
	public static readonly EventController instance = new EventController();

	public List<NPCBot> avgRatedBots = new List<NPCBot>();

	private readonly Dictionary<string, EventParamInfo> events = new Dictionary<string, EventParamInfo>();

	private readonly Dictionary<string, string> eventIds = new Dictionary<string, string>();

	/// <summary>
	/// The points an event counts for a score: the score itself.
	/// </summary>
	public static int ProcessDependentPoints(string score)
	{
		return int.Parse(score);
	}

	/// <summary>
	/// Whether events count points that depend on more than the score; they do not.
	/// </summary>
	public static bool UseDependentPoints()
	{
		return false;
	}

	/// <summary>
	/// The event of that name, or null.
	/// </summary>
	public EventParamInfo GetEvent(string eventName)
	{
		EventParamInfo eventInfo;
		events.TryGetValue(eventName, out eventInfo);
		return eventInfo;
	}

	/// <summary>
	/// Saves the points on the event's leaderboard under the player's name.
	/// </summary>
	public void UploadEvent(string eventName, int points, bool dependentPoints)
	{
		string user = UserDetails.GetUserName();
		LeaderboardManager.self.SaveUserScore(eventName, user, user, false, points);
	}

	/// <summary>
	/// The name of the running event the player takes part in, or "" when there is none.
	/// </summary>
	public string GetParticipatingLeaderboardEventName()
	{
		foreach (KeyValuePair<string, EventParamInfo> entry in events)
		{
			if (entry.Value.status != EventParamInfo.Status.ENDED)
			{
				return entry.Key;
			}
		}
		return "";
	}

	/// <summary>
	/// The event being played: none, so "".
	/// </summary>
	public string GetCurrentEventName()
	{
		return "";
	}

	/// <summary>
	/// Records the id (a shared video's) for the event.
	/// </summary>
	public void SetEventID(string eventName, string eventId)
	{
		eventIds[eventName] = eventId;
	}
}
