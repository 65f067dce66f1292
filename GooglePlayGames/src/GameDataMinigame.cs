/// <summary>
/// State of the minigame in play.
/// </summary>
public class GameDataMinigame : SingletonManager<GameDataMinigame>
{
	/// <summary>
	/// Set once the minigame has started.
	/// </summary>
	public bool m_GameStarted;
}
