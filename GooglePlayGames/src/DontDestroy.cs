/// <summary>
/// The object kept across scenes that owns the arena leaderboard's standing update callback:
/// between reads, an update of the leaderboard asks the arena leaderboards to refresh.
/// </summary>
public class DontDestroy
{
	public static readonly DontDestroy Instance = new DontDestroy();

	public void RestoreLeaderboardUpdateCallback()
	{
		LeaderboardHandler.OnArenaLeaderboardUpdated = delegate
		{
			EventManager.Instance.PostEvent(ArenaLeaderboard.UPDATE_LEADERBOARDS);
		};
	}
}
