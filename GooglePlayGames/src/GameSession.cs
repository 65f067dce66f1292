/// <summary>
/// The player's progress this session: the highest level completed.
/// </summary>
public class GameSession
{
	public int mostUpToDateLevelCompleted;

	/// <summary>
	/// How the next race is set up.
	/// </summary>
	public GameConfiguration GameConfiguration = new GameConfiguration();

	/// <summary>
	/// The session the game state holds.
	/// </summary>
	public static GameSession Instance
	{
		get { return GameState.Instance.gameSession; }
	}
}
