/// <summary>
/// The player has hit an obstacle; enemyObstacle is the obstacle, when it is one of the enemy's.
/// </summary>
public class PlayerTakeDamageParamInfo : EventParamsInfo
{
	public EnemyObstacle enemyObstacle;
}
