/// <summary>
/// Settings of a score report to the leaderboards.
/// </summary>
public static class LeaderboardConstants
{
	public const bool INCLUDE_FRIENDS = true;
}
