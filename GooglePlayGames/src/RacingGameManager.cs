/// <summary>
/// Names of the race's start and end events, sent beside GameManager's RACE_START and RACE_END.
/// </summary>
public class RacingGameManager
{
	public const string START_RACE = "startRace";
	public const string END_RACE = "endRace";
}
