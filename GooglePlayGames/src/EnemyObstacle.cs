/// <summary>
/// An obstacle the enemy puts on the track.
/// </summary>
public class EnemyObstacle : BaseMonoBehaviour
{
	public ObstacleData obstacleData;
}
