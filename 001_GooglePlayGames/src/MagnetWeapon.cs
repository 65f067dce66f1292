using UnityEngine; 

public class MagnetWeapon : Weapon {
	/// <summary>
	/// Static readonly event names; listeners compare against these exact values.
	/// </summary>
	public static readonly string MAGNET = "magnetEvent";
	public static readonly string MAGNET_WEAPON = "MagnetWeapon";
	public static readonly string MAGNET_USED = "magnetUsed";
	
	public float rotateSpeed;
	public string magnetTag;
	/// <summary>
	/// Public so it can be assigned from the Inspector or by another script.
	/// </summary>
	public Transform target;
	
	public override void Update () {
	}
	
	public override void TurnOffPowerUp () {
	}
	
	public override void ActivateWeapon (float timeOut = 0) {
	}
	
	public override void ActivateWeapon () {
	}
	
	void OnTriggerEnter(Collider col) {
	}
}
