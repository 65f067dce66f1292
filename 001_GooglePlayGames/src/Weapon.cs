using UnityEngine;

public class Weapon : BaseMonoBehaviour, F_EventListener {
	/// <summary>
	/// Event names raised when a power-up turns on or off.
	/// </summary>
	public static readonly string ACTIVATED = "activateWeaponEvent";
	public static readonly string DEACTIVATED = "deactivateWeaponEvent";
	
	public GameObject parent;
	public bool powerUpEnabled;
	/// <summary>
	/// Set in the Inspector; powerup_duration below holds the value in use.
	/// </summary>
	public float default_powerup_duration;
	protected float powerup_duration;
	protected float powerup_time_remaining;
	protected ParticleSystem[] systems;

	protected virtual void Awake () {
	}

	public virtual void Update () {
	}
	
	/// <summary>
	/// Two overloads: with an explicit duration, or without one.
	/// </summary>
	public virtual void ActivateWeapon (float duration) {
	}
	
	public virtual void ActivateWeapon () {
	}
	
	/// <summary>
	/// Virtual; subclasses override it to stop their own effects.
	/// </summary>
	public virtual void TurnOffPowerUp () {
	}
}
