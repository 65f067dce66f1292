using UnityEngine;

public class BobbingScript : BaseMonoBehaviour
{
	public float bobAmount = 1.0f;
	public float bobSpeed = 1.0f;
	float timer = 0.0f;
	float currentBob = 0;
	
	void Awake()
	{
		// The amount is scaled once in Awake, so an Inspector value of 1 bobs by 0.1 units.
		bobAmount *= 0.1f;
	}
	
	/// <summary>
	/// Only the change in the sine since the last step is added to the current y, so the offset
	/// stays within bobAmount of where the object started.
	/// </summary>
	void FixedUpdate()
	{
		//update our timer
		timer += Time.deltaTime * bobSpeed;
		//Sine wave stuffs
		float previousBob = currentBob;
		currentBob = Mathf.Sin(timer) * bobAmount;
		//change our position
		parentTransform.localPosition = new Vector3(parentTransform.localPosition.x, parentTransform.localPosition.y + currentBob - previousBob, parentTransform.localPosition.z);
		//reset our timer so we don't overflow
		if(timer >= 1000f)
			timer = 0f;
	}
}
