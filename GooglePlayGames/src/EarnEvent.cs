/// <summary>
/// The names of the events sent when the player earns something: a level gained, the score
/// multiplier changed.
/// </summary>
public static class EarnEvent
{
	public const string LEVELUP = "earnLevelUp";
	public const string SCOREMULTIPLIERCHANGED = "earnScoreMultiplierChanged";
}
