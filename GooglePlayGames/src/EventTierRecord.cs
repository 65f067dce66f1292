/*
 * A tier's name and its span of leaderboard ranks; int.Parse turns the rank strings into numbers
 * and throws on text that is not an integer.
 */
using UnityEngine;

public class EventTierRecord
{
	public string tier;
	public int leaderBoardStartRank;
	public int leaderBoardEndRank;
	
	public EventTierRecord(string _tier, string leaderboard_start, string leaderboard_end)
	{
		tier = _tier;
		leaderBoardStartRank = int.Parse(leaderboard_start);
		leaderBoardEndRank = int.Parse(leaderboard_end);
	}
}
