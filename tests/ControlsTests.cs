/*
 * Starts a race, waits until an obstacle is less than 16 units ahead, swipes up, and checks that
 * the jump is counted in the player's stats and that the follow camera settles after landing.
 */
using UnityEngine;
using Xunit;

public class ControlsTests : StandInTest
{
	[Fact]
	public void ASwipeUpJumpsOverTheObstacleAhead()
	{
		Transform rider = RaceFromThePreGamePopup().transform;
		Obstacle obstacle = null;
		Assert.True(StandInLoop.RunUntil(() => (obstacle = Object.FindObjectOfType<Obstacle>()) != null && obstacle.transform.position.z - rider.position.z < 16f, 600));

		// Press and release share x and move from y 100 to 400, so the gesture is a 300-pixel
		// swipe upward.
		StandInInput.MouseDown(0, new Vector3(500f, 100f, 0f));
		StandInInput.MouseUp(0, new Vector3(500f, 400f, 0f));
		Assert.True(StandInLoop.RunUntil(() => rider.position.z > obstacle.transform.position.z + 4f, 60));

		Assert.Equal(1f, DashApplication.saveData.PlayerStats.GetStat("obstacles_jumped"));
		Assert.Equal(0f, DashApplication.saveData.PlayerStats.GetStat("obstacles_hit"));
		// Landed, the follow camera keeps its base state.
		DashFollowCam cam = Object.FindObjectOfType<DashFollowCam>();
		Assert.True(StandInLoop.RunUntil(() => !cam.isJumping, 60));
		Assert.NotEmpty((System.Collections.IList)typeof(DashFollowCam).GetField("activeStates", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(cam));
	}
}
