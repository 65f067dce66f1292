/// <summary>
/// What a missile does to an obstacle it hits.
/// </summary>
public enum MissileObstacleEffect
{
	Stun,
	SHRIEK
}
