/// <summary>
/// Whether the obstacles' physics runs: on while the track scrolls, off when it stops.
/// </summary>
public class ObstaclePhysicsSimulator : SingletonManager<ObstaclePhysicsSimulator>
{
	public bool isActive;
}
