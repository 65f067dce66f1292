using UnityEngine;
using Xunit;

public class CoinTests : StandInTest
{
	[Fact]
	public void PlayerTouchingACoinRaisesTheScore()
	{
		ScoreManager scoreManager = ScoreManager.Instance;
		CoinGroup group = new GameObject("CoinGroup").AddComponent<CoinGroup>();
		GameObject coin = new GameObject("Coin");
		coin.transform.parent = group.transform;
		coin.AddComponent<Collectible>();
		group.coins = new GameObject[] { coin };
		GameObject player = new GameObject("Player");
		player.tag = DashConstants.PLAYER;
		RunInfo.ClearRunInfo();

		group.coins[0].SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());

		Assert.Equal(scoreManager.pointsForEachCoinValueCollected, RunInfo.score);
		Assert.Equal(1, scoreManager.coinValueCollected);
	}
}
