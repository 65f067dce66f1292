/// <summary>
/// An obstacle the player ducks under: the event sent when it is ducked.
/// </summary>
public static class DuckedObject
{
	public const string DUCKED_AN_OBSTACLE = "duckedAnObstacle";
}
