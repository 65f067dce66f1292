/// <summary>
/// The sets of leaderboards the leaderboard window can open on.
/// </summary>
public static class LeaderboardScreen
{
	public const string EVENT_LEADERBOARDS = "event_leaderboards";
}
