/// <summary>
/// The game-over panel's event: the player has died.
/// </summary>
public static class GameOverPanel
{
	public const string PLAYER_DIED = "playerDied";
}
