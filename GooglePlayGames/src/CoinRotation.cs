/*
 * Spins the object about the player's forward axis every frame once the game manager reports it is
 * loaded, turning faster as the player's forward speed grows.
 */
using UnityEngine;

public class CoinRotation : BaseMonoBehaviour
{
	public float rotationMultiplierByPlayerSpeed = 50f;
	public float minimumRotationIncrementDegrees = 150f;//this also determines max speed... dissapears @max speed * (360f/minimumRotationIncrementDegrees)
	private GameManager _gameManager;
	
	protected override void Start () 
	{
		_gameManager = GameManager.Instance;
	}
	
	void Update()
	{
		if(_gameManager == null)
		{
			_gameManager = GameManager.Instance;
		}
		if(_gameManager != null && _gameManager.IsLoaded)
		{
			// The rate in degrees per second is negative: minimum plus multiplier times speed z.
			// At 150, 50 and speed 2 that gives -250, scaled by the frame time.
			parentTransform.Rotate(
					_gameManager.mPlayer.transform.forward, 
					-1f * (minimumRotationIncrementDegrees + 
							(rotationMultiplierByPlayerSpeed * 
							 _gameManager.mPlayer.GetPlayerSpeed().z)) * 
							 BaseUtils.Time.deltaTime);
		}
	}
}
