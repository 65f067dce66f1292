using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SdkTests : StandInTest
{
	[Fact]
	public void LeaderboardManagerReadsBackTheScoreItSaved()
	{
		LeaderboardManager leaderboards = new GameObject("Leaderboards").AddComponent<LeaderboardManager>();
		leaderboards.SaveUserScore("sdk-test-board", "player-1", "Player One", false, 4200);

		List<LeaderboardItem> top = null;
		leaderboards.GetTopRankings("sdk-test-board", "player-1", 20, items => top = items);

		LeaderboardItem entry = Assert.Single(top);
		Assert.Equal("player-1", entry.userid);
		Assert.Equal(4200, entry.score);
		Assert.Equal(1, entry.ranking);
	}

	[Fact]
	public void FacebookLoginIsRefusedAndTheGameCarriesOnAsAGuest()
	{
		StartGame();
		bool refused = false;
		EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_CONNECTION_FAILED, delegate(EventParamsInfo epi) { refused = true; });

		// Asking to log in for a feature opens the Facebook login, which the stand-in refuses.
		Session.singleton.ShowLoginDialogWithFeature(Session.Feature.GLIDERPARTS);

		Assert.True(refused);
		Assert.Null(FacebookManager.Instance.User);
		Assert.Equal(LoginOriginType.NONE, FacebookManager.loginOriginForRunMode);
		Assert.True(FacebookLoginCheck.Icon());
	}
}
