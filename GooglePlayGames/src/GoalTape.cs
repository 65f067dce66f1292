/// <summary>
/// The finish line of a race.
/// </summary>
public class GoalTape
{
	public const string PLAYER_WON_RACE = "playerWonRace";
}
