/// <summary>
/// The races the game starts with: the tutorial race's id.
/// </summary>
public static class RaceInit
{
	public const string TutorialRace = "0";
}
