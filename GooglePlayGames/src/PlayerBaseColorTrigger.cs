/*
 * Draws a 2-unit blue wire cube at the object's position in the Scene view, whether or not it is
 * selected.
 */
using UnityEngine;

public class PlayerBaseColorTrigger : MonoBehaviour 
{
	#region lifecycle events
	void OnDrawGizmos() 
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawWireCube(this.transform.position, new Vector3(2, 2, 2));
	}
	
	void OnDrawGizmosSelected() 
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawWireCube(this.transform.position, new Vector3(2, 2, 2));
	}
	#endregion
}
