using UnityEngine;

public class EnemiesTrigger : BaseMonoBehaviour 
{
	/// <summary>
	/// Set in the inspector; any reference left unassigned stays null.
	/// </summary>
	public SplineMover marakAI;
	public SplineMover pirateKingAI;
	
	public AIControl MAObstacleAvoider;	
	public AIControl PKObstacleAvoider;
	
	void OnTriggerEnter (Collider col) {
	}
}
