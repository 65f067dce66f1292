/// <summary>
/// An obstacle that bounces the player off: the event sent on a bounce.
/// </summary>
public static class ObstacleBounce
{
	public const string OBSTACLE_BOUNCE = "obstacleBounce";
}
