/// <summary>
/// A re-skinned edition of the game and what it changes, such as its story challenge line. This
/// build is the game's own skin, so there is no re-skin.
/// </summary>
public class ReSkinTools
{
	public static bool IsReSkin = false;

	public static ReSkinTools ReSkin;

	public object[] StoryChallenge;
}
