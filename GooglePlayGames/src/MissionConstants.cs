/// <summary>
/// Ids of the missions the game completes by itself.
/// </summary>
public static class MissionConstants
{
	public const string BIGGEST_JUMP_SUPER = "biggest_jump_super";
	public const string WIN_200_HEALTH = "win_200_health";
}
