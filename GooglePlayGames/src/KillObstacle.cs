/*
 * An obstacle that eliminates any racer touching it and then flies off. It keeps track of the
 * player so that only the player's death sends the player-died event.
 */
using UnityEngine;

public class KillObstacle : ThrowableObstacle 
{
	private Transform player;
	private TrackGlidewing tgw;

	protected void Start() {
		base.Start();
		GameObject racer = GameObject.FindGameObjectWithTag(DashConstants.PLAYER);
		if (racer != null) {
			player = racer.transform;
			tgw = racer.GetComponent<TrackGlidewing>();
		}
	}

	/// <summary>
	/// A racer that hits it is out of the race: it stops, and the obstacle flies off.
	/// </summary>
	void OnTriggerEnter(Collider _collider) {
		if (hitObstacle)
			return;
		TrackGlidewing racer = _collider.GetComponentInParent<TrackGlidewing>();
		if (racer == null)
			return;
		// A player racer replaces what Start found, so the player-died event goes to whichever
		// player actually hit it.
		if (racer.gameObject.CompareTag(DashConstants.PLAYER)) {
			player = racer.transform;
			tgw = racer;
		}
		F_EventManager.SendEvent(KILL_OBSTACLE, new EventParamsInfo(1) { sender = racer.gameObject });
		racer.GlidewingDeath();
		// Other racers die here without the player-died event.
		if (racer == tgw)
			F_EventManager.SendEvent(GameOverPanel.PLAYER_DIED, new EventParamsInfo(RunInfo.score) { sender = racer.gameObject });
		FlyOffTheHandle(racer.transform.forward);
	}

	public void FlyOffTheHandle(Vector3 forward) {
		// The throw names the tracked player as thrower even when another racer hit it, or null if
		// no player was ever found.
		ThrowObstacle(forward, tgw != null ? tgw.gameObject : null);
     }	

	protected override void OnDestroy () {
		player = null;
		tgw = null;
		base.OnDestroy();
	}
}
