using UnityEngine;

/// <summary>
/// The finish line of a high-score race: the player crossing it sends the event, once.
/// </summary>
public class HighScore_FinishLine : BaseMonoBehaviour
{
	public const string FINISH_LINE_EVENT = "highScoreFinishLine";

	private bool crossed;

	void OnTriggerEnter(Collider _collider)
	{
		if (crossed || !_collider.CompareTag(DashConstants.PLAYER))
			return;
		crossed = true;
		F_EventManager.SendEvent(FINISH_LINE_EVENT, new EventParamsInfo { sender = _collider.gameObject });
	}
}
