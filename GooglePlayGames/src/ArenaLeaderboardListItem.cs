using UnityEngine;

/// <summary>
/// One row of the arena leaderboard: a leaderboard entry, or the player's own row.
/// </summary>
public class ArenaLeaderboardListItem : MonoBehaviour
{
	public LeaderboardHandler.LBEntry Entry;
	public UWS_Player Player;
	public bool Weekly;

	public void DisplayPlayer(LeaderboardHandler.LBEntry entry, bool weekly)
	{
		Entry = entry;
		Weekly = weekly;
	}

	public void DisplayPlayer(UWS_Player player, bool weekly, bool highlighted)
	{
		Player = player;
		Weekly = weekly;
	}
}
