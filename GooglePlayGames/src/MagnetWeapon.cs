/*
 * Runs a magnet power-up over Weapon: activation, with the default duration when no positive time
 * is given, takes the racer as target if none is set and sends MAGNET true and MAGNET_USED. While
 * on, Update keeps the magnet on its target and spinning, and each tagged collider entering its
 * trigger is sent in ATTRACT_OBJECT; turning off sends MAGNET false.
 */
using UnityEngine; 

public class MagnetWeapon : Weapon {
	public static readonly string MAGNET = "magnetEvent";
	public static readonly string MAGNET_WEAPON = "MagnetWeapon";
	public static readonly string MAGNET_USED = "magnetUsed";
	
	public float rotateSpeed;
	public string magnetTag;
	public Transform target;
	
	public override void Update () {
		base.Update();
		if (!powerUpEnabled)
			return;
		if (target != null)
			transform.position = target.position;
		transform.Rotate(0f, rotateSpeed * Time.deltaTime, 0f);
	}
	
	public override void TurnOffPowerUp () {
		// Only a magnet that is on sends MAGNET false, so repeat turn-offs send nothing.
		if (!powerUpEnabled)
			return;
		base.TurnOffPowerUp();
		F_EventManager.SendEvent(MAGNET, new EventParamsInfo(false) { sender = parent });
	}
	
	public override void ActivateWeapon (float timeOut = 0) {
		base.ActivateWeapon(timeOut > 0 ? timeOut : default_powerup_duration);
		if (target == null && parent != null)
			target = parent.transform;
		F_EventManager.SendEvent(MAGNET, new EventParamsInfo(true) { sender = parent });
		F_EventManager.SendEvent(MAGNET_USED, new EventParamsInfo(1) { sender = parent });
	}
	
	public override void ActivateWeapon () {
		ActivateWeapon(default_powerup_duration);
	}
	
	/// <summary>
	/// Whatever the magnet pulls that comes within its reach is drawn to the racer.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if (!powerUpEnabled || !col.CompareTag(magnetTag))
			return;
		F_EventManager.SendEvent(Attractable.ATTRACT_OBJECT, new EventParamsInfo(col.gameObject) { sender = parent });
	}
}
