/// <summary>
/// Switches for running the race in other ways than the game ships with.
/// </summary>
public static class ConstantsUtil
{
	/// <summary>
	/// The race runs with the player in it.
	/// </summary>
	public const bool RACE_WITHOUT_PLAYER = false;
}
