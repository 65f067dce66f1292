/// <summary>
/// Switches fixed when the game is built.
/// </summary>
public static class BuildConstants
{
	public const bool DEBUG_LOGS_ENABLED = true;
}
