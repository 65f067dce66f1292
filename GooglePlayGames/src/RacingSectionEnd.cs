/*
 * Acts as a finish-line trigger that ranks the player against AI racers. Start clears the crossing
 * list and announces the finish. Each qualifying racer is then counted once as it enters. The
 * player's own crossing ends the race: as a win if no AI crossed before it, otherwise as a loss at
 * its crossing rank.
 */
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
		base.Start();
		objectsAlreadyCrossed = new List<GameObject>();
		racersCrossedFinishLine = 0;
		EventManager.Instance.PostEvent(RACEEND_AWAKE, EventAction.FireAndForget, gameObject);
	}

	void OnTriggerEnter(Collider _collider) {
		// Each racer counts once, in the order they cross.
		GameObject racer = _collider.gameObject;
		bool isPlayer = _collider.CompareTag(DashConstants.PLAYER);
		// Only the player-tagged collider, or one with an AIControl on itself or a parent, counts;
		// a repeat or anything else is ignored.
		if (objectsAlreadyCrossed.Contains(racer) || (!isPlayer && _collider.GetComponentInParent<AIControl>() == null))
			return;
		objectsAlreadyCrossed.Add(racer);
		racersCrossedFinishLine++;

		if (!isPlayer) {
			if (!playerCrossedFirst)
				aiCrossedFirst = true;
			return;
		}
		if (aiCrossedFirst) {
			// The count includes the player: after two AI racers, the player's crossing makes it
			// 3, so position 3 and localPlayerPosition 2.
			LostRacePresentation(racersCrossedFinishLine);
		} else {
			playerCrossedFirst = true;
			WonRacePresentation();
		}
	}

	private void WonRacePresentation() {
		RaceManager.Instance.localPlayerPosition = 0;
		EventManager.Instance.PostEvent(GoalTape.PLAYER_WON_RACE);
		EventManager.Instance.PostEvent(RacingGameManager.END_RACE);
		EventManager.Instance.PostEvent(GameManager.RACE_END);
	}
	
	/// <summary>
	/// Position defaults to 3 when none is passed.
	/// </summary>
	private void LostRacePresentation(int position = 3) {
		// Positions count from 0 for the winner.
		RaceManager.Instance.localPlayerPosition = position - 1;
		EventManager.Instance.PostEvent(GameManager.PLAYER_LOSE_RACE, EventAction.FireAndForget, position);
		EventManager.Instance.PostEvent(RacingGameManager.END_RACE);
		EventManager.Instance.PostEvent(GameManager.RACE_END);
	}
}
