using UnityEngine;

public class BolaWeapon : Weapon {
    public const string END_BOLA_EVENT = "END_BOLA_EVENT";

	public float rotateSpeed;
	ParticleSystem[] particleSystems;
	ParticleSystem mainParticleSystem;
	protected override void Awake ()
	{
	}
	public override void Update ()
	{
	}
	/// <summary>
	/// A call to ActivateWeapon() with no argument binds to the parameterless overload below, not
	/// to this default. The default of 0 applies only when the call goes through BolaWeapon's own
	/// type.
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
