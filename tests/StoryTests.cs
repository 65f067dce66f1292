/*
 * Posts the ducked-obstacle event twice after the game starts, and checks that it completes only
 * the story mission that counts ducks, records that mission in the player's completed missions,
 * and leaves the boss mission open.
 */
using Xunit;

public class StoryTests : StandInTest
{
	[Fact]
	public void DuckingObstaclesCompletesTheStoryObjectiveThatAsksForIt()
	{
		StartGame();
		// These progress objects are looked up once and read after each event, so the test relies
		// on the manager updating them in place.
		MissionManager<StoryMissionManager>.MissionProgress ducks = StoryMissionManager.Instance.GetActiveMissions().Find(m => m.missionData.missionId == "story_1_1_ducks");
		MissionManager<StoryMissionManager>.MissionProgress boss = StoryMissionManager.Instance.GetActiveMissions().Find(m => m.missionData.missionId == "story_1_1_boss");

		// One duck is not enough to finish the objective, but a second duck is.
		EventManager.Instance.PostEvent(DuckedObject.DUCKED_AN_OBSTACLE);
		Assert.False(ducks.complete);
		EventManager.Instance.PostEvent(DuckedObject.DUCKED_AN_OBSTACLE);

		// The objective is done and kept in the save; the story's other objective is still open.
		Assert.True(ducks.complete);
		Assert.Contains("story_1_1_ducks", PlayerInfo.Instance.completedMissions);
		Assert.False(boss.complete);
	}
}
