/// <summary>
/// The tree cutter's crater: the event sent when the player ducks its collision.
/// </summary>
public static class TreeCutterCrater
{
	public const string DUCK_COLLISION_EVENT = "treeCutterDuckCollision";
}
