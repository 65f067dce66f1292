using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Derives from MonoBehaviour directly, not from BaseMonoBehaviour.
/// </summary>
public class ObstaclePart : MonoBehaviour 
{
		
	/// <summary>
	/// Apart from flyTime, the defaults match ThrowableObstacle's protected movement values: 20 up,
	/// 10 each side and 200 for each rotation.
	/// </summary>
	public float flyTime = 1;	
	public float upMovement = 20;
	public float leftMovementRange = 10;
	public float rightMovementRange = 10;
	public float leftRotationAmountRange = 200;
	public float rightRotationAmountRange = 200;
	public float upRotationAmountRange = 200;
		
	public const string OBSTACLE_PART_LOADED = "obstaclePartLoaded";

    [HideInInspector] public bool useEffectOverride;
    [HideInInspector] public MissileObstacleEffect effectOverride;

	/// <summary>
	/// The three lists are created empty, so they are never null on a new instance.
	/// </summary>
	[HideInInspector] public List<Collider> collidersToDeactivate = new List<Collider>();
	[HideInInspector] public List<Animation> animationsToDeactivate = new List<Animation>();
    [HideInInspector] public List<ParticleSystem> particleSystemsToDeactivate = new List<ParticleSystem>();
    
    private void Start()
	{
	}

	protected void DeactivateComponents()
	{
	}
		
	public void Destruct () 
	{
	}
	
	public void Throw (Vector3 forward)
	{
	}

	public void RestoreDefaults()
	{
	}
}
