using UnityEngine;
using Xunit;

public class CoinTests : StandInTest
{
	[Fact]
	public void ACoinCollectedAddsItsValueToTheRunsCoinsAndScoreOnce()
	{
		ScoreManager scoreManager = ScoreManager.Instance;
		GameObject player = new GameObject("Player");
		player.tag = DashConstants.PLAYER;
		Collider touch = player.AddComponent<BoxCollider>();
		GameObject coin = (GameObject)Object.Instantiate(Resources.Load("Collectables/Collectible"));
		GameObject split = (GameObject)Object.Instantiate(Resources.Load("Collectables/Collectible"));
		StandInLoop.RunFrame();
		EventManager.Instance.PostEvent(GameManager.RACE_START);

		coin.SendMessage("OnTriggerEnter", touch);
		coin.SendMessage("OnTriggerEnter", touch);

		Assert.Equal(1, RunInfo.coinsCollected);
		Assert.Equal(scoreManager.pointsForEachCoinValueCollected, RunInfo.score);
		// The coin goes once its collect effect has played.
		StandInLoop.RunFrame();
		Assert.True(coin != null);
		StandInLoop.RunFrames(200);
		Assert.True(coin == null);

		// With the coin splitter on, a coin is worth two.
		F_EventManager.SendEvent(SPD_AudioLogic.ACTIVATED_COIN_SPLITTER);
		split.SendMessage("OnTriggerEnter", touch);

		Assert.Equal(3, RunInfo.coinsCollected);
		Assert.Equal(3 * scoreManager.pointsForEachCoinValueCollected, RunInfo.score);
	}
}
