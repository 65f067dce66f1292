/// <summary>
/// Values shared by the game's screens and HUD.
/// </summary>
public static class Constants
{
	/// <summary>
	/// The animation an animator rests in.
	/// </summary>
	public const string IDLE = "IDLE";
	/// <summary>
	/// The key an exit callback gets when a dialog is skipped.
	/// </summary>
	public const string SKIP_BUTTON = "SKIP";
	/// <summary>
	/// How far in front of a camera a point taken from the screen is placed.
	/// </summary>
	public const float DEFAULT_Z_DISTANCE = 10f;

	/// <summary>
	/// Values for the special event screens.
	/// </summary>
	public static class SpecialEvents
	{
		/// <summary>
		/// The Resources folder of the team icons.
		/// </summary>
		public const string TEAM_ICON_ROOT = "SpecialEvents/TeamIcons/";
	}
}
