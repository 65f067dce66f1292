using UnityEngine;
using Xunit;

public class RaceTests : StandInTest
{
	[Fact]
	public void ThePreGamePlayPutsThePlayerOnTheFirstTileOfTheRaceScreenAndItGlidesOnScoringItsDistance()
	{
		SplineMover rider = RaceFromThePreGamePopup();
		Assert.Equal(Vector3.zero, rider.currentSpline.splineGroup.transform.position);
		Assert.Equal(GameState.IN_PROGRESS, GameState.Instance.CurrentEventState);
		// The race screen has replaced the world map.
		Assert.Equal(new[] { "Panel_Race" }, F_StateManager.self.StateList.Keys);

		// At the glider's base speed, 60 units a second, once up to it.
		rider.ForceTargetSpeed();
		float startZ = rider.transform.position.z;
		StandInLoop.RunFrames(30);
		Assert.Equal(startZ + TrackGlidewing.FATHOM_SCALE * 30 * StandInLoop.Step, rider.transform.position.z, 2);

		// Each distanceThreshold ridden scores, the move onto the track not counted; so does each
		// coin taken on the way.
		ScoreManager score = ScoreManager.Instance;
		Assert.Equal((int)(rider.transform.position.z / score.distanceThreshold) * score.pointsForEveryDistanceThreshold + RunInfo.coinsCollected * score.pointsForEachCoinValueCollected, RunInfo.score);
	}
}
