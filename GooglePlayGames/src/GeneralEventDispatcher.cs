/*
 * Posts the general event, carrying its configured name, whenever the player enters the trigger.
 */
using UnityEngine;

internal class GeneralEventDispatcher : BaseMonoBehaviour {

	public const string GENERAL_EVENT = "GeneralEvent";

	public string generalEventName;

	void OnTriggerEnter(Collider _collider) {
		if (_collider.CompareTag(DashConstants.PLAYER))
			EventManager.Instance.PostEvent(GENERAL_EVENT, EventAction.FireAndForget, generalEventName);
	}
}
