/// <summary>
/// The screen states (lists of panel names, see SPD_StateManager) that stand for pausing, the
/// high score, the gameplay summary, the race, the shop and the ability menu; the game's panel
/// manager fills them in.
/// </summary>
public class StateController
{
	public static readonly StateController instance = new StateController();

	public string[] PauseMenuState;
	public string[] HighScoreState;
	public string[] GameplaySummaryState;
	public string[] RaceState;
	public string[] ShopState;
	public string[] AbilityMenuState;
}
