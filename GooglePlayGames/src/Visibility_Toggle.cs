/*
 * Registers for environment-remover events. Given such an event carrying objectToHide,
 * StopBlinkingEvent starts blinking it: shown for a random onTime, then hidden for a random
 * offTime, repeating. The loop runs only if visible was true when the event came.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Visibility_Toggle : BaseMonoBehaviour, F_EventListener
{
	public GameObject objectToHide;
	public float onTimeMin;
	public float onTimeMax;
	public float offTimeMin;
	public float offTimeMax;
	public bool visible;
	private float timer;
	private bool cycle = true; //full onTime should be one and full offTime should be the other	
	
	void Start ()
	{	
		EventManager.AddListener(this, GameEventTypes.Event_EnvironmentRemover);
	}
		
	void StopBlinkingEvent(EventParamsInfo epi)
	{
		if(epi.GotObjectValue && epi.ObjectValue == objectToHide)
			StartCoroutine(cycleVisible(objectToHide, visible, timer));
	}
	
	void OnDestroy()
	{
		EventManager.RemoveListener(this);
	}
	
	IEnumerator cycleVisible (GameObject obj, bool visible, float timer)
	{
		// The parameters shadow the fields. Only this.visible is written back, and it stays true
		// while the loop runs.
		while(visible == true)
		{
			this.visible = visible;
			if(visible == true)
			{
				timer = Random.Range(onTimeMin, onTimeMax);
				obj.SetActiveRecursively(true);	
				yield return new WaitForSeconds(timer);
			}
			visible = false;
			timer = Random.Range(offTimeMin, offTimeMax);
			obj.SetActiveRecursively(false);	
			yield return new WaitForSeconds(timer);
			visible = true;
		}
	}
}
