/// <summary>
/// The run's turning points: a change of game state, the end of a crash (the race is lost) and the
/// end of the run (the race ends).
/// </summary>
public class GameEvents : SingletonManager<GameEvents>
{
	public void UpdateGameState(string lastState, string currentState)
	{
		GameState.Instance.LastEventState = lastState;
		GameState.Instance.CurrentEventState = currentState;
	}

	public void DoneCrashing()
	{
		EventManager.Instance.PostEvent(GameManager.PLAYER_LOSE_RACE);
	}

	public void OnEndRun()
	{
		EventManager.Instance.PostEvent(GameManager.RACE_END);
	}
}
