/// <summary>
/// Where the run stands: the current and the previous event state (IN_PROGRESS, CRASHED), and the
/// player's craft and session.
/// </summary>
public class GameState : SingletonManager<GameState>
{
	public const string IN_PROGRESS = "inProgress";
	public const string CRASHED = "crashed";
	public static readonly GameStateSettings WORLD_DRUM = new GameStateSettings();

	public string LastEventState;
	public string CurrentEventState;
	public GameSession gameSession = new GameSession();

	public HovercraftController baseHovercraft
	{
		get { return HovercraftController.Instance; }
	}
}
