using UnityEngine;
using System.Collections;

public class Camera_Shake : BaseMonoBehaviour 
{
	private GameObject currentCamera;
	public float shakeTime = 0.25f;
	public float shakeAmount = 1f;
	public float shakeDistance = 1f;
	public float shakeDelay = 0f;
	private float timer = 0f;
	private float distance = 5f;
	private float shakePercent = 0f;
	private bool playNow = false;
	
	public AnimationCurve shakeCurve;
	
	/// <summary>
	/// Local position is zeroed so shake offsets are relative to the parent.
	/// </summary>
	void Awake()
	{
		//reset our transform to sit on the gameObject
		parentTransform.localPosition = Vector3.zero;
	}
	
	/// <summary>
	/// The offset is a random point within radius distance, scaled by the curve. Past shakeTime it
	/// snaps to zero and timer restarts, so the shake ends until StartShake is called again.
	/// </summary>
	void Update()
	{
		if(!playNow) return;
		//make the camera shake happen
		if(timer <= shakeTime)
		{
			//evaluate our animation for a progress percent
			shakePercent = shakeCurve.Evaluate(timer / shakeTime);
			//animate our x and y value
			parentTransform.localPosition = Vector3.Lerp(Vector3.zero, Random.insideUnitSphere * distance, shakePercent);
			//increment our timer
			timer += Time.deltaTime;
		}
		else
		{//stop our shake function
			parentTransform.localPosition = Vector3.zero;
			//kill our timer so it doesn't overflow
			timer = 0f;
			playNow = false;
		}
	}
	
	//call this method to start the shake
	public void StartShake()
	{
		StartCoroutine(StartShakeVoid(shakeDelay));
	}
	
	/// <summary>
	/// Distance is set before the wait, so it applies at once. For example, shakeAmount 2 gives
	/// 0.1.
	/// </summary>
	IEnumerator StartShakeVoid(float delay)
	{
		//scale our distance to make it apply to the camera correctly
		distance = 0.05f * shakeAmount;
		//wait for the delay
		yield return new WaitForSeconds(delay);
		timer = 0f;
		playNow = true;
	}
}
