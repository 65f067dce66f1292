using UnityEngine;

public class DeadEnd : BaseMonoBehaviour
{
	void OnTriggerEnter(Collider _collider) {
		// The track ends here: the player's run is over.
		if (_collider.CompareTag(DashConstants.PLAYER))
			EventManager.Instance.PostEvent(ChoiceGroup.DEAD_END, EventAction.FireAndForget, gameObject);
	}
}
