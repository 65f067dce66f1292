/// <summary>
/// What the display last showed: the id of the level, or null.
/// </summary>
public static class DisplayUtils
{
	public static string LastDisplayLevelId;
}
