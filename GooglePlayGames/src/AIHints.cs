using UnityEngine;

/// <summary>
/// All five flags default to false, so a hint with nothing ticked marks nothing.
/// </summary>
public class AIHints : BaseMonoBehaviour {

	public const string AI_HINT = "AIHint";	

	public bool Duckable;
	public bool Jumpable;
	public bool BreakerProp;
	public bool BankerProp;
	public bool IsObstacle;
	
	// Use this for initialization
	void Start () {
		// A hint on an obstacle also marks what the obstacle itself allows.
		Obstacle obstacle = GetComponent<Obstacle>();
		if (obstacle == null)
			return;
		IsObstacle = true;
		Duckable |= obstacle.Duckable;
		Jumpable |= obstacle.Jumpable;
		BreakerProp |= obstacle.Breakable;
		BankerProp |= obstacle.BankerObstacle;
	}
}
