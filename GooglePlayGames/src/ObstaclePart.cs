/*
 * A breakable piece of an obstacle. On Start it announces itself, so the obstacle above it lists
 * it. Throw sends it flying and hides it after flyTime. RestoreDefaults undoes what Throw and
 * Destruct switched off.
 */
using UnityEngine;

using System.Collections.Generic;

public class ObstaclePart : MonoBehaviour 
{
		
	/// <summary>
	/// Used by Throw: upMovement sets both the forward and the upward speed, the side ranges bound
	/// a random sideways speed, and the rotation ranges bound random turns in degrees.
	/// </summary>
	public float flyTime = 1;	
	public float upMovement = 20;
	public float leftMovementRange = 10;
	public float rightMovementRange = 10;
	public float leftRotationAmountRange = 200;
	public float rightRotationAmountRange = 200;
	public float upRotationAmountRange = 200;
		
	public const string OBSTACLE_PART_LOADED = "obstaclePartLoaded";

    /// <summary>
    /// Set by the obstacle when it breaks; RestoreDefaults clears the flag.
    /// </summary>
    [HideInInspector] public bool useEffectOverride;
    [HideInInspector] public MissileObstacleEffect effectOverride;

	/// <summary>
	/// Each listed component is switched off by Throw or Destruct and on again by RestoreDefaults.
	/// </summary>
	[HideInInspector] public List<Collider> collidersToDeactivate = new List<Collider>();
	[HideInInspector] public List<Animation> animationsToDeactivate = new List<Animation>();
    [HideInInspector] public List<ParticleSystem> particleSystemsToDeactivate = new List<ParticleSystem>();
    
    private void Start()
	{
		// The obstacle it belongs to takes it among its breakable parts.
		F_EventManager.SendEvent(OBSTACLE_PART_LOADED, new EventParamsInfo(this) { sender = gameObject });
	}

	protected void DeactivateComponents()
	{
		foreach (Collider partCollider in collidersToDeactivate)
			partCollider.enabled = false;
		foreach (Animation animation in animationsToDeactivate)
			animation.enabled = false;
		foreach (ParticleSystem particles in particleSystemsToDeactivate)
			particles.gameObject.SetActive(false);
	}
		
	public void Destruct () 
	{
		DeactivateComponents();
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The part flies up and off to a side, spinning, and is gone after flyTime.
	/// </summary>
	public void Throw (Vector3 forward)
	{
		DeactivateComponents();
		// A body is added on the first throw and kept, so later throws and RestoreDefaults reuse
		// it.
		Rigidbody body = GetComponent<Rigidbody>() ?? gameObject.AddComponent<Rigidbody>();
		// Example: forward (0,0,1), upMovement 20 and a sideways roll of 3 give a velocity of
		// (3,20,20).
		body.velocity = forward * upMovement + Vector3.up * upMovement + Vector3.right * Random.Range(-leftMovementRange, rightMovementRange);
		transform.Rotate(Random.Range(-upRotationAmountRange, upRotationAmountRange), Random.Range(-leftRotationAmountRange, rightRotationAmountRange), 0f);
		// Invoked by name, so renaming Destruct silently stops the delayed hide.
		Invoke("Destruct", flyTime);
	}

	public void RestoreDefaults()
	{
		useEffectOverride = false;
		gameObject.SetActive(true);
		foreach (Collider partCollider in collidersToDeactivate)
			partCollider.enabled = true;
		foreach (Animation animation in animationsToDeactivate)
			animation.enabled = true;
		foreach (ParticleSystem particles in particleSystemsToDeactivate)
			particles.gameObject.SetActive(true);
		Rigidbody body = GetComponent<Rigidbody>();
		if (body != null)
			body.velocity = Vector3.zero;
	}
}
