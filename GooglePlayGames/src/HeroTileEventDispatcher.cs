/*
 * Posts the hero-tile event with HeroTileName as payload when the player enters, so listeners know
 * which tile it was.
 */
using UnityEngine;

internal class HeroTileEventDispatcher : BaseMonoBehaviour {

	public const string PLAYER_ENTERED_HERO_TILE = "PLAYER_ENTERED_HERO_TILE";

	public string HeroTileName;

	void OnTriggerEnter(Collider _collider) {
		if (_collider.CompareTag(DashConstants.PLAYER))
			EventManager.Instance.PostEvent(PLAYER_ENTERED_HERO_TILE, EventAction.FireAndForget, HeroTileName);
	}
}
