using UnityEngine;

/// <summary>
/// Holds only a speed field; Start and Update are empty.
/// </summary>
public class Rotate_Random : BaseMonoBehaviour
{
	public float myRotationSpeed = 30.0f;
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
}
