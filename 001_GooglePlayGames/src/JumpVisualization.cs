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
	}
	
	/// <summary>
	/// Drawn only while this object is selected in the editor.
	/// </summary>
	void OnDrawGizmosSelected ()
	{
	}
}
