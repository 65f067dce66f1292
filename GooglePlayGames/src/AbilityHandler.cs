using UnityEngine;

/// <summary>
/// Carries out the racers' abilities.
/// </summary>
public class AbilityHandler
{
	/// <summary>
	/// The user fires a missile from its launcher; the target is the racer it is fired at.
	/// </summary>
	public void ExecuteOffensiveItem(GameObject user, GameObject target)
	{
		user.GetComponentInChildren<MissileLauncher>().FireMissile(user.GetComponent<TrackGlidewing>());
	}
}
