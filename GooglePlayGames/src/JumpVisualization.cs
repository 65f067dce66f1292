using UnityEditor;
using UnityEngine;

public class JumpVisualization : BaseMonoBehaviour
{	
	float minSpeed;
	float maxSpeed;
	float jumpTime;
	float jumpHeight;
	AnimationCurve jumpCurve;
	
	public void SetValues (float _minSpeed, float _maxSpeed, float _jumpTime, float _jumpHeight, AnimationCurve _jumpCurve)
	{
		minSpeed = _minSpeed;
		maxSpeed = _maxSpeed;
		jumpTime = _jumpTime;
		jumpHeight = _jumpHeight;
		jumpCurve = _jumpCurve;
	}
	
	/// <summary>
	/// Drawn only while this object is selected in the editor.
	/// </summary>
	void OnDrawGizmosSelected ()
	{
		if (jumpCurve == null)
			return;
		
		// The jump's arc at the slowest speed in green and at the fastest in yellow: the curve gives
		// the height over the jump's time, the speed the distance forward.
		const int steps = 20;
		float[] speeds = { minSpeed, maxSpeed };
		Color[] colors = { Color.green, Color.yellow };
		for (int s = 0; s < speeds.Length; s++)
		{
			Gizmos.color = colors[s];
			Vector3 last = transform.position;
			for (int i = 1; i <= steps; i++)
			{
				float t = (float)i / steps;
				Vector3 point = transform.position + transform.forward * (speeds[s] * jumpTime * t) + transform.up * (jumpCurve.Evaluate(t) * jumpHeight);
				Gizmos.DrawLine(last, point);
				last = point;
			}
		}
	}
}
