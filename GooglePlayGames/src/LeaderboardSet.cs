/*
 * A leaderboard set's id and its tier records, in an array whose size the caller gives and fills
 * afterwards.
 */
using UnityEngine;
using Soomla.Profile;
using SimpleJSON;


public class LeaderboardSet 
{
	public string leaderboardSetID;
	public EventTierRecord[] leaderboardRecords;
	
	public LeaderboardSet(int size_of_event_records)
	{
		leaderboardRecords = new EventTierRecord[size_of_event_records];
	}
	
}
