using UnityEngine;

public class BounceableAnimatedObstacle: AnimatedObstacle
{
	public const string BOSS_OBSTACLE_BOUNCE = "bossObstacleBounce";
	
	[SerializeField] private Obstacle obstacle;
	public GameObject revealHidden;
	/// <summary>
	/// Starts false on each instance.
	/// </summary>
	private bool bounced = false;
	void Start()
	{
	}
	
	private void ThrowObstacle(Vector3 forward)
	{        
	}
}
