using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RaceTests : StandInTest
{
	[Fact]
	public void TheRaceStartPutsThePlayerOnTheStartingSplineAndItGlidesAlongIt()
	{
		// The first tile's starting spline group, its spline and the spline's nodes, as the tile
		// holds them.
		SplineGroup group = new GameObject("Tile").AddComponent<SplineGroup>();
		group.isStartingGroup = true;
		Spline spline = new GameObject("Spline").AddComponent<Spline>();
		spline.transform.parent = group.transform;
		group.splines = new List<Spline> { spline };
		for (int i = 0; i < 4; i++)
		{
			GameObject node = new GameObject("Node" + i, typeof(Node));
			node.transform.parent = spline.transform;
			node.transform.position = new Vector3(0f, 0f, 100f * i);
		}
		StartGame();

		GameManager.Instance.StartRace();
		SplineMover rider = GameManager.Instance.mPlayer.GetComponent<SplineMover>();
		Assert.True(StandInLoop.RunUntil(() => rider.moving, 10));
		Assert.Same(spline, rider.currentSpline);
		Assert.Equal(GameState.IN_PROGRESS, GameState.Instance.CurrentEventState);

		// At the glider's base speed, 60 units a second: 90 frames of 1/30 s take it 180 units on.
		rider.ForceTargetSpeed();
		float startZ = rider.transform.position.z;
		StandInLoop.RunFrames(90);
		Assert.Equal(startZ + TrackGlidewing.FATHOM_SCALE * 90 * StandInLoop.Step, rider.transform.position.z, 2);
		Assert.Equal(1, rider.currentNode.nodeIndex);

		// Each distanceThreshold the rider has covered scores.
		ScoreManager score = ScoreManager.Instance;
		Assert.Equal((int)(rider.transform.position.z / score.distanceThreshold) * score.pointsForEveryDistanceThreshold, RunInfo.score);
	}
}
