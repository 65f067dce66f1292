/*
 * A height changer that clears its fall accumulators before the base setup runs.
 */
using UnityEngine;

public class FallZone : HeightChanger {

	public float fallSpeed;
	private float accumulatedFallSpeed;
	private float accumulatedGravity;

	protected override void Awake ()
	{
		accumulatedFallSpeed = 0f;
		accumulatedGravity = 0f;
		base.Awake();
	}
}
