using UnityEngine;

/// <summary>
/// Plain class, not a component, so it is created with new and needs no GameObject.
/// </summary>
public class CoinGroupGhost  {

	public class CoinPlace  {	public int index;	}
	
	public int index;
	public bool owned;
	public float claimTime;
	/// <summary>
	/// Null until assigned.
	/// </summary>
	public bool [] destroyed;

	public void MoveCoins(CoinPlace [] places) {
		// The places are the group's coins that are gone.
		foreach (CoinPlace place in places) {
			if (destroyed == null || place.index >= destroyed.Length)
				System.Array.Resize(ref destroyed, place.index + 1);
			destroyed[place.index] = true;
		}
	}
}
