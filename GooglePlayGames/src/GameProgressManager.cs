/// <summary>
/// What the player's progress has opened in the game: whether Event Frenzy, the events screen's
/// categories, is unlocked.
/// </summary>
public static class GameProgressManager
{
	public static bool EventFrenzyUnlocked;
}
