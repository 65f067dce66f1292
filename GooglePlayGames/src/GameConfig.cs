/// <summary>
/// Where the game's configuration assets live.
/// </summary>
public static class GameConfig
{
	/// <summary>
	/// Folder, under Resources, of the tunable configuration assets; ends in a slash.
	/// </summary>
	public const string BKVAR_BASEPATH = "Config/";
}
