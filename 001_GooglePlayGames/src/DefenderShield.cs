using UnityEngine;

public class DefenderShield : Weapon {
    public const string END_DEFENDER_SHIELD_EVENT = "END_DEFENDER_SHIELD_EVENT";

	public float rotateSpeed;
	ParticleSystem[] particleSystems;
	ParticleSystem mainParticleSystem;

	// Use this for initialization
	void Awake () {
	}
	
	// Update is called once per frame
	public override void Update () {
	}
	
	/// <summary>
	/// ActivateWeapon() with no argument resolves to the parameterless overload, not to this
	/// default of 0.
	/// </summary>
	public override void ActivateWeapon (float timeOut = 0)
	{
	}
	
	public override void ActivateWeapon () {
	}
	
	void OnDisable () {
	}
	
	public override void TurnOffPowerUp ()
	{
	}
}
