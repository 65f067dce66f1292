using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RaceTests : StandInTest
{
	[Fact]
	public void RiderMovesAlongTheSplineAtSpeedTimesTime()
	{
		Spline spline = new GameObject("Spline").AddComponent<Spline>();
		List<Node> nodes = new List<Node>();
		for (int i = 0; i < 3; i++)
		{
			Node node = new GameObject("Node" + i).AddComponent<Node>();
			node.spline = spline;
			node.nodeIndex = i;
			node.transform.position = new Vector3(0f, 0f, 100f * i);
			nodes.Add(node);
		}
		spline.AddNodes(nodes);
		SplineMover rider = new GameObject("Rider").AddComponent<SplineMover>();
		StandInLoop.RunFrame();

		rider.SnapToNode(spline, 0, 1, 0f);
		rider.SetTargetSpeed(30f);
		rider.ForceTargetSpeed();
		EventManager.Instance.PostEvent(SplineMover.START_SCROLL);
		StandInLoop.RunFrames(120);

		// 30 units a second for 120 frames of 1/30 s: past node 1, 120 units along.
		Assert.Equal(30f * 120 * StandInLoop.Step, rider.transform.position.z, 2);
		Assert.Same(nodes[1], rider.currentNode);
	}
}
