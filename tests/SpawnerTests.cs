/*
 * Rides a race from the pre-game popup and checks the spawner's window of four active tiles, 200
 * units apart on z, as the rider moves onto the ramp.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnerTests : StandInTest
{
	[Fact]
	public void TheRacesTilesKeepComingAheadOfTheRiderAsItRidesOnToEachNextOne()
	{
		SplineMover rider = RaceFromThePreGamePopup();
		Transform world = Object.FindObjectOfType<ForeverSpawner>().worldParent;
		// Lists the world parent's active children as name@z in child order, so inactive children
		// are left out.
		System.Func<string> window = () => string.Join(" ", world.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name + "@" + t.position.z));
		Assert.Equal("start@0 straight@200 ramp@400 straight@600", window());

		// The spawn script's tiles, end to end, the hurdles' after the kill obstacle's.
		Assert.True(StandInLoop.RunUntil(() => rider.transform.position.z > 420f, 300));
		// Past z 420 the window has moved on two tiles: start and the first straight are gone, and
		// kill and hurdles have been added.
		Assert.Equal("ramp@400 straight@600 kill@800 hurdles@1000", window());
		Assert.Equal("ramp", rider.currentSpline.splineGroup.name);
	}
}
