/// <summary>
/// Settings a race is started with: its speed and its kind.
/// </summary>
public static class GameConstants
{
	public const string SUPPORT_URL = "https://www.example.com/support";

	public enum Level_Speed
	{
		NORMAL
	}

	public enum RaceType
	{
		Single
	}
}
