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
	
	}
}
