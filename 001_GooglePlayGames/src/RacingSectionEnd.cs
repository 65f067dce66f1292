using UnityEngine;
using System.Collections.Generic;

internal class RacingSectionEnd : BaseMonoBehaviour {

	public const string RACEEND_AWAKE = "RACEEND_AWAKE";

	private bool aiCrossedFirst;
	private bool playerCrossedFirst;
	private int racersCrossedFinishLine;

	/// <summary>
	/// Null until created.
	/// </summary>
	private List<GameObject> objectsAlreadyCrossed;	
	
	protected override void Start() {
	}

	void OnTriggerEnter(Collider _collider) {
	}

	private void WonRacePresentation() {
	}
	
	/// <summary>
	/// Position defaults to 3 when none is passed.
	/// </summary>
	private void LostRacePresentation(int position = 3) {
	}
}
