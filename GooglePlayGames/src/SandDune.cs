/*
 * A destructible dune that hides an object. Each dune adds one to a shared static count on Awake
 * and takes one off when the player or a bullet hits it, swapping its visible mesh for the
 * destroyed one. With the link badge and no Ricket powerup, Start shows the hidden Ricket, and
 * each frame the hidden object is revealed once the dune is less than distanceMin ahead of the
 * player. Otherwise, when the count has reached sandDuneRevealAmount, that reveal is checked once
 * at Start.
 */
using UnityEngine;

public class SandDune : MonoBehaviour
{
	public static int sandDuneRevealAmount;
	public static int distanceMin;
	public GameObject visbleDune;
	public GameObject destroyedDune;
	public GameObject hiddenObjectParent;
	public GameObject hiddenRicket; 
	
	private bool validAttackObject = false;
	
	private GameObject playerContainer;
	private float distanceCheck;
	public static int sandDuneCount = 0;
	
	void Start ()
	{
		if(Stats.specialPowerup == Stats.PowerUpType.Ricket)
		{
			// Do Nothing
		}
		else if(Stats.specialPowerup != Stats.PowerUpType.Ricket && Stats.hasLink1Badge == true)
		{
			CheckForRicket();
		}
		else if(sandDuneCount >= sandDuneRevealAmount)
		{
			playerContainer = GameObject.FindGameObjectWithTag("MainPlayer");
			// The distance is positive when the dune is ahead on z. The reveal needs it below
			// distanceMin, which a dune behind the player also meets.
			distanceCheck = transform.position.z - playerContainer.transform.position.z; 
			if(distanceCheck < distanceMin)
			{
				hiddenObjectParent.SetActiveRecursively(true);
			}
		}
	}
	
	void Update ()
	{
		if(Stats.specialPowerup != Stats.PowerUpType.Ricket && Stats.hasLink1Badge == true)
		{
			ricketFollow();
		}
	}
	
	void Awake()
	{
		sandDuneCount++;
	}
	
	//Collision Detection
	void OnTriggerEnter(Collider col)
	{
		//Check For collision with playerModel allow kicking
		if (col.gameObject.tag == "MainPlayer")
		{
			validAttackObject = true;
		}
		else if (col.gameObject.tag == "EnvironmentBullet" || col.gameObject.tag == "EnvironmentBulletUsed")
		{
			validAttackObject = true;
		}
				
		//errors are caused because the hammer tag is destroyed before the hammer game object, it doesn't affect gameplay
		// Revealing Random Dunes based on sandDuneRevealAmount at start of each playthrough
			
		//Checks for Reveal Condition Matches
		if (validAttackObject)
		{
			// Each valid trigger entry lowers the shared count by one.
			sandDuneCount--;
			validAttackObject = false;
			visbleDune.SetActiveRecursively(false);
			destroyedDune.SetActiveRecursively(true);
		}

	}
	
	private void CheckForRicket()
	{
		if(hiddenRicket != null)
		{
			hiddenRicket.SetActiveRecursively(true);
		}
	}
	
	private void ricketFollow()
	{
		
		if(playerContainer == null)
		{
			playerContainer = GameObject.FindGameObjectWithTag("MainPlayer");
		}
		
		if(playerContainer != null)
		{
			distanceCheck = transform.position.z - playerContainer.transform.position.z; 
			if (distanceCheck < distanceMin)
			{
			hiddenObjectParent.SetActiveRecursively(true);
			}	
		}
	}
	
	private static void TestStaticVarsAvailableOnly()
	{
		Debug.Log("SandDune: " + sandDuneCount + " dunes, revealed from " + sandDuneRevealAmount + " within " + distanceMin);
	}
}
