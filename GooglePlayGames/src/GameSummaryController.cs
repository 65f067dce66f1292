/// <summary>
/// The summary after a game: how the game ended.
/// </summary>
public static class GameSummaryController
{
	public static GameResult CurrentGameResult;
}
