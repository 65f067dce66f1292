/*
 * Runs a bola power-up on top of Weapon: activating without a positive time uses the default
 * duration and plays this object's own particle system, Update spins it while on, and turning off,
 * which disabling also does, resets the particle systems and sends END_BOLA_EVENT from the racer.
 */
using UnityEngine;

public class BolaWeapon : Weapon {
    public const string END_BOLA_EVENT = "END_BOLA_EVENT";

	public float rotateSpeed;
	ParticleSystem[] particleSystems;
	ParticleSystem mainParticleSystem;
	protected override void Awake ()
	{
		base.Awake();
		particleSystems = systems;
		mainParticleSystem = GetComponent<ParticleSystem>();
	}
	public override void Update ()
	{
		base.Update();
		// The bolas circle the racer while they last.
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
		if (!powerUpEnabled)
			return;
		base.TurnOffPowerUp();
		foreach (ParticleSystem particles in particleSystems)
			particles.Simulate(0f, true, true);
		F_EventManager.SendEvent(END_BOLA_EVENT, new EventParamsInfo(1) { sender = parent });
	}
}
