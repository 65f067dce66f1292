/// <summary>
/// The game's PlayerPrefs keys.
/// </summary>
public static class GameSettings
{
	public const string PREF_IN_PROGRES_LEVEL_NAME = "inProgressLevelName";
	public const string SAVE_COUNTER = "saveCounter";
}
