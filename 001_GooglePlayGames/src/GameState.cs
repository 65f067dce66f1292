/// <summary>
/// Where the run stands: the current and the previous event state (IN_PROGRESS, CRASHED), and the
/// player's craft.
/// </summary>
public class GameState : SingletonManager<GameState>
{
	public const string IN_PROGRESS = "inProgress";
	public const string CRASHED = "crashed";

	public string LastEventState;
	public string CurrentEventState;

	public HovercraftController baseHovercraft
	{
		get { return HovercraftController.Instance; }
	}
}
