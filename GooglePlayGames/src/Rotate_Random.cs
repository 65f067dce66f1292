using UnityEngine;

/// <summary>
/// Spins the object myRotationSpeed degrees a second about an axis picked at random at Start.
/// </summary>
public class Rotate_Random : BaseMonoBehaviour
{
	public float myRotationSpeed = 30.0f;
	private Vector3 axis;
	
	void Start ()
	{
		axis = Random.insideUnitSphere.normalized;
	}
	
	void Update ()
	{
		transform.Rotate(axis, myRotationSpeed * Time.deltaTime);
	}
}
