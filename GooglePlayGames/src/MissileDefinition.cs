using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity refuses a second MissileDefinition on the same GameObject, so GetComponent finds just one.
/// </summary>
[DisallowMultipleComponent]
public class MissileDefinition : BaseMonoBehaviour {
	/// <summary>
	/// An enum constant, usable anywhere a compile-time value is needed.
	/// </summary>
	public const MissileObstacleEffect DefaultEffect = MissileObstacleEffect.Stun;
	
	public bool explodeOnCollision;
	public bool changeLanesOnCollision;
	public bool romperAIOnCollision;
	
	//Control over how effective the missile is, along with cooldown between uses.
	public float relativeSpeed;//How fast the missile moves forward, gets multiplied by the traveling players speed.
	public float lifetime;//How long the missile stays in the game before being destroyed by a timeout
	public float cooldown;//How long a racer that's fired a missile has to wait before they can fire again.
	public float romperHeight;
	public float riderEffectDuration;
	
	/// <summary>
	/// A list, so it can hold more than one stun value.
	/// </summary>
	public List<float> stunTime;
		
	public MissileObstacleEffect collisionEffect;
	public MissileRiderEffect riderEffect;
}
