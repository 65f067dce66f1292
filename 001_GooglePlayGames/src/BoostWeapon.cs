using UnityEngine;

public class BoostWeapon : Weapon {
	public GameObject boostWindEffectTemplate;
	private GameObject boostWindEffect;

	/// <summary>
	/// Set in the Inspector with the two field-of-view values below.
	/// </summary>
	public float boostPercent;
	public float normalFOV;
	public float boostFOV;
	
	void Awake () {
	}
	
	void SpawnWindEffect () {
	}
	
	public override void Update () {
	}
	
	/// <summary>
	/// No default here, so callers always pass a duration.
	/// </summary>
	public override void ActivateWeapon (float duration)
	{
	}
	
	public override void ActivateWeapon () {
	}
	
	public override void TurnOffPowerUp ()
	{
	}

}
