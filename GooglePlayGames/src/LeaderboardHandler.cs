using System;
using System.Collections.Generic;

/// <summary>
/// The arena leaderboard as the UWS server last sent it, and the callback run when it has been
/// read.
/// </summary>
public static class LeaderboardHandler
{
	/// <summary>
	/// One player's row on the arena leaderboard.
	/// </summary>
	public class LBEntry
	{
	}

	public static List<LBEntry> Entries = new List<LBEntry>();

	public static Action OnArenaLeaderboardUpdated;
}
