using System.Collections.Generic;

/// <summary>
/// The challenges of a map node: the set's id and its missions, in order.
/// </summary>
public class ChallengeSet
{
	public string Id;
	public List<Mission> Missions = new List<Mission>();
}
