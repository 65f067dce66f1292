/*
 * When the player enters the trigger, this activates the two enemy riders at the player's current
 * speed and turns on their obstacle-avoiding controls.
 */
using UnityEngine;

public class EnemiesTrigger : BaseMonoBehaviour 
{
	public SplineMover marakAI;
	public SplineMover pirateKingAI;
	
	public AIControl MAObstacleAvoider;	
	public AIControl PKObstacleAvoider;
	
	void OnTriggerEnter (Collider col) {
		if (!col.CompareTag(DashConstants.PLAYER))
			return;
		// The two enemy riders come out at the player's pace, steering round obstacles.
		SplineMover player = col.GetComponent<SplineMover>();
		// When the player's collider has no mover, the riders take TrackGlidewing.FATHOM_SCALE as
		// their target speed.
		float speed = player != null ? player.actualMoveSpeed : TrackGlidewing.FATHOM_SCALE;
		foreach (SplineMover enemy in new SplineMover[] { marakAI, pirateKingAI }) {
			if (enemy != null) {
				enemy.gameObject.SetActive(true);
				enemy.SetTargetSpeed(speed);
			}
		}
		foreach (AIControl avoider in new AIControl[] { MAObstacleAvoider, PKObstacleAvoider }) {
			if (avoider != null)
				avoider.enabled = true;
		}
	}
}
