using System;
using UnityEngine;

/// <summary>
/// Before a screen transition, moves an object to the centre of the one it belongs to, then tells
/// OnComplete and goes.
/// </summary>
public class CentralizeForScreenTransition : MonoBehaviour
{
	public event Action OnComplete;

	private GameObject target;
	private GameObject centre;

	public void ConfigureThis(GameObject target, GameObject centre)
	{
		this.target = target;
		this.centre = centre;
	}

	private void Start()
	{
		target.transform.position = centre.transform.position;
		if (OnComplete != null)
		{
			OnComplete();
		}
		Destroy(this);
	}
}
