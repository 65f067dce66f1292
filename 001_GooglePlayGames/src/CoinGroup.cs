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
	}
}
