using UnityEngine;
using System.Collections.Generic;

public class CoinGroup : NetMonoBehaviour {

	/// <summary>
	/// Static with no initializer, so the list is null until something assigns it.
	/// </summary>
	public static List<CoinGroupGhost> GroupGhosts;

	public int index;
	public bool owned;
	public float claimTime;
	public GameObject [] coins;
	
	/// <summary>
	/// Both counters are static, start at zero and are shared by every group.
	/// </summary>
	static public int CurrentTileCount = 0;
	static public int CoinGroupCount = 0;

	// Use this for initialization
	void Awake () {	
		base.Awake();
		index = CoinGroupCount++;
		if (GroupGhosts == null)
			GroupGhosts = new List<CoinGroupGhost>();
		while (GroupGhosts.Count <= index)
			GroupGhosts.Add(new CoinGroupGhost { index = GroupGhosts.Count });

		// A group another peer has already claimed comes up as that peer left it.
		CoinGroupGhost ghost = GroupGhosts[index];
		owned = ghost.owned;
		claimTime = ghost.claimTime;
		if (ghost.destroyed != null) {
			for (int i = 0; i < coins.Length && i < ghost.destroyed.Length; i++) {
				if (ghost.destroyed[i] && coins[i] != null)
					coins[i].SetActive(false);
			}
		}
	}
}
