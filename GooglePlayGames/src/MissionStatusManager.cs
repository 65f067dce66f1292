using System.Collections.Generic;

/// <summary>
/// The challenges of the arena: their missions, in order, and the status of each, found by the
/// mission's id. A status is made, blank, the first time an id is asked for.
/// </summary>
public class MissionStatusManager : SingletonManager<MissionStatusManager>
{
	public List<MissionData> Missions = new List<MissionData>();

	private readonly Dictionary<string, Mission> challenges = new Dictionary<string, Mission>();

	public Mission GetChallengeById(string missionId)
	{
		Mission challenge;
		if (!challenges.TryGetValue(missionId, out challenge))
		{
			challenge = new Mission();
			challenges[missionId] = challenge;
		}
		return challenge;
	}
}
