/*
 * Draws a 5-unit magenta wire cube at the object's position in the Scene view, whether or not it
 * is selected.
 */
using UnityEngine;

public class PointLightTrigger : MonoBehaviour {
	#region lifecycle events
	void OnDrawGizmos() 
	{
		Gizmos.color = Color.magenta;
		Gizmos.DrawWireCube(this.transform.position, new Vector3(5, 5, 5));
	}
	
	void OnDrawGizmosSelected() 
	{
		Gizmos.color = Color.magenta;
		Gizmos.DrawWireCube(this.transform.position, new Vector3(5, 5, 5));
	}
	#endregion
}
