using System.Collections.Generic;

/// <summary>
/// The player's way through the story: how many story sets have been played in all. The story
/// objectives being played are the open missions of GeneralMissionManager.
/// </summary>
public class StoryInfo
{
	public int CumulativeStorySetIndex;

	public static List<MissionManager<GeneralMissionManager>.MissionProgress> CurrentStoryMissions
	{
		get { return OpenMissionsManager.CurrentChallengeSetMissions; }
	}
}
