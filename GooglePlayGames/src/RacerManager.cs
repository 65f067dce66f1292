using UnityEngine;

/// <summary>
/// The racers of the race; PlayerRacer is the player's, or null before there is one.
/// </summary>
public class RacerManager : SingletonManager<RacerManager>
{
	public GameObject PlayerRacer
	{
		get { return GameManager.Instance.mPlayer != null ? GameManager.Instance.mPlayer.gameObject : null; }
	}
}
