using UnityEngine;

/// <summary>
/// A power-up lying on the track, sent as PICKUP_POWERUP_EVENT when a rider takes it.
/// </summary>
public class PowerupItem : BaseMonoBehaviour
{
	public const string PICKUP_POWERUP_EVENT = "pickupPowerupEvent";
	/// <summary>
	/// The key under which the pickup event carries the power-up's sound file name.
	/// </summary>
	public const string POWERUP_FILENAME = "powerupFilename";

	/// <summary>
	/// The object that dropped this power-up, if one did.
	/// </summary>
	public GameObject sourceObject;
}
