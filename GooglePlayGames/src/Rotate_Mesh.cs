/*
 * Turns the object rotationAngle/100 degrees per frame about each chosen axis. With
 * relativeToSpeed set, it adds a z roll that grows with the player's forward speed.
 */
using UnityEngine;

public class Rotate_Mesh : BaseMonoBehaviour
{
	public float myRotationSpeed = 30.0f;
	public float rotationAngle = 30;
	public bool isRotateX;
	public bool isRotateY;
	public bool isRotateZ;
	
	public bool relativeToSpeed = false;
	
	private bool positiveRotation = false;
	private float rotationAmount = 0.0f;
	private int posOrNeg = 1;
	
	private GameManager _gameManager;
	
	private float playerSpeed = 0;
	private float newRotationSpeed = 0;
	
	void Start ()
	{
		_gameManager = GameManager.Instance;
	}
	
	void Update ()
	{
		//rotate and keep it within the amount specified
		parentTransform.Rotate(
			isRotateX ? (rotationAngle * 0.01f)  : 0,
			isRotateY ? (rotationAngle * 0.01f) : 0,
			isRotateZ ? (rotationAngle * 0.01f) : 0);


		if(relativeToSpeed == true && _gameManager != null)
		{
			playerSpeed = _gameManager.mPlayer.GetPlayerSpeed().z;		
			// Speed 10 gives 2 degrees per frame and speed 90 gives 9, that is 7/80 of a degree
			// more per unit of speed.
			newRotationSpeed = 2 + ((playerSpeed - 10) * 7 / 80);
			parentTransform.Rotate(0, 0, newRotationSpeed);
		}
	}
}
