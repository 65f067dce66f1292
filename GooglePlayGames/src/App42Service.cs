/// <summary>
/// The game's App42 settings: the leaderboard kept for each kind of leaderboard.
/// </summary>
public class App42Service
{
	private const string LEADERBOARD_PREFIX = "spdash_";

	private static readonly App42Service instance = new App42Service();

	public static App42Service GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// "distance" gives "spdash_distance".
	/// </summary>
	public string GetLeaderboardIdForType(string leaderboardType)
	{
		return LEADERBOARD_PREFIX + leaderboardType;
	}
}
