/// <summary>
/// Names of the player's values shared by every game mode.
/// </summary>
public static class GlobalPlayerCollection
{
	public const string GlobalPlayerName = "global_player";
}
