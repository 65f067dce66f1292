using UnityEngine;

/// <summary>
/// One row of the leaderboards window: the ranked user, their rank, character and score, and
/// whether they are a Facebook friend and have entered the leaderboard. It keeps what it shows.
/// </summary>
public class LeaderboardItemButton : MonoBehaviour
{
	public string PlayerId;
	public string FacebookId;
	public int Rank;
	public string CharacterId;
	public string UserName;
	public bool IsPlayer;
	public double Score;
	public bool IsFacebookFriend;
	public bool Entered;

	public void SetInit(string playerId, string facebookId, int rank, string characterId, string userName, bool isPlayer, double score, bool isFacebookFriend, bool entered)
	{
		PlayerId = playerId;
		FacebookId = facebookId;
		Rank = rank;
		CharacterId = characterId;
		UserName = userName;
		IsPlayer = isPlayer;
		Score = score;
		IsFacebookFriend = isFacebookFriend;
		Entered = entered;
	}
}
