/*
 * Runs a defender shield power-up over Weapon: activating without a positive time uses the default
 * duration and plays this object's own particle system, Update spins it while on, and turning off,
 * also done on disable, resets the particle systems and sends END_DEFENDER_SHIELD_EVENT from the
 * racer.
 */
using UnityEngine;

public class DefenderShield : Weapon {
    public const string END_DEFENDER_SHIELD_EVENT = "END_DEFENDER_SHIELD_EVENT";

	public float rotateSpeed;
	ParticleSystem[] particleSystems;
	ParticleSystem mainParticleSystem;

	// Use this for initialization
	void Awake () {
		base.Awake();
		particleSystems = systems;
		mainParticleSystem = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update();
		// The shield spins round the racer while it lasts.
		if (powerUpEnabled)
			transform.Rotate(0f, rotateSpeed * Time.deltaTime, 0f);
	}
	
	public override void ActivateWeapon (float timeOut = 0)
	{
		base.ActivateWeapon(timeOut > 0 ? timeOut : default_powerup_duration);
		if (mainParticleSystem != null)
			mainParticleSystem.Play();
	}
	
	public override void ActivateWeapon () {
		ActivateWeapon(default_powerup_duration);
	}
	
	void OnDisable () {
		TurnOffPowerUp();
	}
	
	public override void TurnOffPowerUp ()
	{
		// The guard keeps a repeat turn-off, as from OnDisable, from sending a second end event.
		if (!powerUpEnabled)
			return;
		base.TurnOffPowerUp();
		foreach (ParticleSystem particles in particleSystems)
			particles.Simulate(0f, true, true);
		F_EventManager.SendEvent(END_DEFENDER_SHIELD_EVENT, new EventParamsInfo(1) { sender = parent });
	}
}
