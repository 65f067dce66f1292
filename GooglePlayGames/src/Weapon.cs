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
		base.Awake();
		systems = GetComponentsInChildren<ParticleSystem>();
		powerup_duration = default_powerup_duration;
		if (parent == null && transform.parent != null)
			parent = transform.parent.gameObject;
	}

	/// <summary>
	/// A power-up with a duration turns itself off when its time runs out.
	/// </summary>
	public virtual void Update () {
		if (!powerUpEnabled || powerup_duration <= 0)
			return;
		powerup_time_remaining -= Time.deltaTime;
		if (powerup_time_remaining <= 0)
			TurnOffPowerUp();
	}
	
	/// <summary>
	/// Two overloads: with an explicit duration, or without one.
	/// </summary>
	public virtual void ActivateWeapon (float duration) {
		powerup_duration = duration;
		ActivateNow();
	}
	
	public virtual void ActivateWeapon () {
		ActivateNow();
	}

	/// <summary>
	/// What every weapon does on: it runs for powerup_duration, its effects play, and ACTIVATED
	/// names it, sent by the racer carrying it.
	/// </summary>
	private void ActivateNow () {
		powerUpEnabled = true;
		powerup_time_remaining = powerup_duration;
		foreach (ParticleSystem system in systems)
			system.Play();
		F_EventManager.SendEvent(ACTIVATED, new EventParamsInfo(GetType().Name) { sender = parent });
	}
	
	/// <summary>
	/// Virtual; subclasses override it to stop their own effects.
	/// </summary>
	public virtual void TurnOffPowerUp () {
		if (!powerUpEnabled)
			return;
		powerUpEnabled = false;
		powerup_time_remaining = 0;
		F_EventManager.SendEvent(DEACTIVATED, new EventParamsInfo(GetType().Name) { sender = parent });
	}
}
