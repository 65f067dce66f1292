/// <summary>
/// The kinds of enemy obstacle, as an obstacle's data names them.
/// </summary>
public class ObstacleSystem
{
	public const string OBSTACLE_OBSTACLE = "obstacle";
}
