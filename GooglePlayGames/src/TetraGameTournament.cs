using System.Collections.Generic;

/// <summary>
/// The tournament a special event is played in: the game mode set for it, the player's ranking
/// in it, and the start of the event's race.
/// </summary>
public class TetraGameTournament
{
	public static readonly TetraGameTournament Instance = new TetraGameTournament();

	public string CurrentGameMode;

	/// <summary>
	/// Asks the leaderboards for the user's ranking in the tournament and adds it to the rankings
	/// when it arrives.
	/// </summary>
	public void GetRanking(List<RankingItem> rankings, string tournamentId, int firstRank, int count, string userId)
	{
		if (LeaderboardManager.self != null)
		{
			LeaderboardManager.self.GetUserRanking(tournamentId, userId, rankings.Add);
		}
	}

	public void SetTournament(string gameMode)
	{
		CurrentGameMode = gameMode;
	}

	/// <summary>
	/// Starts the event's race at normal speed.
	/// </summary>
	public void StartEvent(SpecialEventData eventData)
	{
		EventManager.Instance.QueueEvent(new EventInfo_I(EventId.RaceStart, GameConstants.Level_Speed.NORMAL));
	}
}
