using UnityEngine;

/// <summary>
/// The gliders' race: the local player's racer and the handler of the racers' abilities.
/// </summary>
public class GlideManager : SingletonManager<GlideManager>
{
	public readonly AbilityHandler AbilityHandler = new AbilityHandler();

	public GameObject LocalPlayer
	{
		get { return GameManager.Instance.mPlayer.gameObject; }
	}
}
