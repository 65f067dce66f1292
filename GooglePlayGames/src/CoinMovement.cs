using UnityEngine;
public class CoinMovement : MonoBehaviour
{
	public float myRotationSpeed = 30.0f;
	public bool isRotateX;
	public bool isRotateY;
	public bool isRotateZ;
	
	private bool positiveRotation = false;
	private int posOrNeg = 1;
	
	void Start ()
   	{
		
	}
	
	/// <summary>
	/// positiveRotation is never changed here, so the spin is always negative. The default 30 gives
	/// -30 degrees per second on each chosen axis.
	/// </summary>
	void Update ()
	{
		//check to see if it is time to change direction, assign our rotation direction
		if(positiveRotation)
		{
			posOrNeg = 1;
		}
		else 
		{
			posOrNeg = -1;
		}
		
		//Rotates the coin
		transform.Rotate(
			isRotateX ? myRotationSpeed * Time.deltaTime * posOrNeg : 0,
			isRotateY ? myRotationSpeed * Time.deltaTime * posOrNeg : 0,
			isRotateZ ? myRotationSpeed * Time.deltaTime * posOrNeg : 0);
	}
}
