/// <summary>
/// Counts kept over a game.
/// </summary>
public static class GameData
{
	public static int DestroyedEnemiesCount;
}
