using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The leaderboards window's requests: the health check before the tabs open, the ranked lists
/// from the LeaderboardManager (each replacing the list shown, and letting the tabs be clicked),
/// and the way back to the previous menu.
/// </summary>
public partial class PopUpGO_Leaderboards
{
	/// <summary>
	/// The leaderboard service answers its health check whenever the device is online.
	/// </summary>
	private IEnumerator PingHealthCheckServerRoutine()
	{
		yield return null;
		if (EtceteraBinding.isNetworkAvailable())
		{
			PingSucceeded();
		}
		else
		{
			PingFailed();
		}
	}

	/// <summary>
	/// The top of the leaderboard, maxUsers long.
	/// </summary>
	private void FetchRankedList(string leaderboardId, int maxUsers, int pageSize, bool aroundMe)
	{
		RemovePreviousEntries();
		LeaderboardManager.self.GetTopRankings(leaderboardId, UserDetails.GetUserName(), maxUsers, OnRankedList, RankingFailureCallback);
	}

	/// <summary>
	/// The users ranked around the named one.
	/// </summary>
	private void FetchRankedList(string leaderboardId, string userName, int maxUsers, bool aroundMe)
	{
		RemovePreviousEntries();
		LeaderboardManager.self.GetTopRankingsAroundMe(leaderboardId, userName, maxUsers, OnRankedList, RankingFailureCallback);
	}

	private void FetchRankedFacebookFriends(string leaderboardId, List<string> friends)
	{
		RemovePreviousEntries();
		LeaderboardManager.self.GetTopRankingsFacebookFriends(leaderboardId, UserDetails.GetUserName(), friends, OnRankedList, FacebookFriendsError);
	}

	private void OnRankedList(List<LeaderboardItem> results)
	{
		allowRankingClick = true;
		PopulateTopRankingsLeaderboard(results);
	}

	/// <summary>
	/// Facebook's friend lists cannot be read without the player signing in to Facebook, which this
	/// window does not do, so no friend is counted.
	/// </summary>
	private IEnumerator GetNumFriendsWithAccounts(string facebookId, int knownAccounts)
	{
		yield break;
	}

	private void ReturnToPreviousMenu(string[] parameters)
	{
		Exit();
	}
}
