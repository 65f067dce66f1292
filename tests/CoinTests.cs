using System.Linq;
using UnityEngine;
using Xunit;

public class CoinTests : StandInTest
{
	[Fact]
	public void ARiderTakesTheCoinsItRidesIntoEachAddingItsValueToTheRunsCoinsAndScoreOnce()
	{
		SplineMover rider = RaceFromThePreGamePopup();
		Transform laid = GameObject.Find("ActiveCoins").transform;
		// Each straight tile's line of six coins, 20 units apart from 40 on.
		Assert.Equal(new float[] { 40, 60, 80, 100, 120, 140 }, laid.Cast<Transform>().Select(c => c.position.z).Where(z => z < 200f));
		Assert.True(StandInLoop.RunUntil(() => rider.transform.position.z > 45f, 100));
		Assert.Equal(1, RunInfo.coinsCollected);
		Assert.True(StandInLoop.RunUntil(() => rider.transform.position.z > 150f, 100));
		Assert.Equal(6, RunInfo.coinsCollected);
		ScoreManager score = ScoreManager.Instance;
		Assert.Equal(6 * score.pointsForEachCoinValueCollected + 3 * score.pointsForEveryDistanceThreshold, RunInfo.score);
		// A taken coin goes back to the pool once its collect effect has played.
		Assert.Equal(18, laid.childCount);
		Assert.True(StandInLoop.RunUntil(() => laid.childCount == 12, 200));
	}

	[Fact]
	public void AContinueHandsBackOnlyTheCoinsStillOnTheTrack()
	{
		// A taken coin already back in the shared pool stays there when the player continues, so
		// the next races are handed each pooled coin as its own object.
		RaceFromThePreGamePopup();
		int fromThePool = 0;
		F_Event.RegisterEventListener(AbstractCoinSpawner.COIN_DISCARDED, delegate(EventParamsInfo epi) { fromThePool += epi.sender.activeSelf ? 0 : 1; });
		FinishRace();
		Assert.Equal(0, fromThePool);
	}
}
