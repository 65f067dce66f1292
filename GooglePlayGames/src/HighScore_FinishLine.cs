using UnityEngine;

/// <summary>
/// The finish line of a high-score race: the player crossing it sends the event.
/// </summary>
public class HighScore_FinishLine : BaseMonoBehaviour
{
	public const string FINISH_LINE_EVENT = "highScoreFinishLine";

	void OnTriggerEnter(Collider _collider)
	{
		if (_collider.CompareTag(DashConstants.PLAYER))
			F_EventManager.SendEvent(FINISH_LINE_EVENT, new EventParamsInfo { sender = _collider.gameObject });
	}
}
