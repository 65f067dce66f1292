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
		if (revealHidden != null)
			revealHidden.SetActive(false);
		if (obstacle != null)
			obstacle.SetThrowObstacleOverrideMethod((forward, thrower) => ThrowObstacle(forward));
	}
	
	/// <summary>
	/// Hit, it bounces back the way it came once and shows what it hid.
	/// </summary>
	private void ThrowObstacle(Vector3 forward)
	{        
		if (bounced)
			return;
		bounced = true;
		reverse = !reverse;
		ContinueMoving();
		if (revealHidden != null)
			revealHidden.SetActive(true);
		F_EventManager.SendEvent(BOSS_OBSTACLE_BOUNCE, new EventParamsInfo(forward) { sender = gameObject });
	}
}
