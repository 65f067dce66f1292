/*
 * Fires when a main player enters the trigger and its name appears, ignoring case, in nameCheck,
 * or on any main player when nameCheck is empty. It spawns introFX as a child, then switches on
 * the target (or this object when otherObject is off) if waitTimer is positive. In that case it
 * also destroys the effect after waitTimer seconds. With zero or less it switches the object off
 * and leaves the effect.
 */
using UnityEngine;

public class FXTrigger : MonoBehaviour 
{
	public string nameCheck;
	public string targetName;
	public float waitTimer;
	public GameObject introFX;
	public bool otherObject;
	private GameObject target;
	private string newTargetName;
	private int currentLane = 0;
	
	void Start()
	{
		//get our target if we need to
		if(otherObject == true)
			target = GameObject.Find(targetName);
	}

	void OnTriggerEnter (Collider other)
	{
		//run stuff on trigger
		if(other.tag == "MainPlayer" && waitTimer > 0 && ((nameCheck.ToLower()).Contains(other.name.ToLower()) || nameCheck == ""))
		{
			GameObject FXIntro = Instantiate(introFX, transform.position, transform.rotation)as GameObject;
			FXIntro.transform.localScale = transform.localScale;
			FXIntro.transform.parent = transform;
			
			if(otherObject == true)
				target.SetActiveRecursively(true);
			else
				gameObject.SetActiveRecursively(true);
			
			Destroy(FXIntro, waitTimer);
		}
		else if(other.tag == "MainPlayer" && waitTimer <= 0f && ((nameCheck.ToLower()).Contains(other.name.ToLower()) || nameCheck == ""))
		{
			GameObject FXIntro = Instantiate(introFX, transform.position, transform.rotation)as GameObject;
			FXIntro.transform.localScale = transform.localScale;
			FXIntro.transform.parent = transform;
			
			if(otherObject == true)
				target.SetActiveRecursively(false);
			else
				gameObject.SetActiveRecursively(false);
		}
	}
}
