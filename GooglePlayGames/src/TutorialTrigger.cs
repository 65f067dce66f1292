using UnityEngine;

public class TutorialTrigger : MonoBehaviour
{
	/// <summary>
	/// Defaults to the jump prompt when the Inspector leaves it unchanged.
	/// </summary>
	public Tutorial.TutorialAction tutorialAction = Tutorial.TutorialAction.SHOW_JUMP_PROMPT;
	public Tutorial.TutorialStage tutorialStage;
	public bool forceTutorialStage = false;
	
	private bool hasTriggered;
	/// <summary>
	/// Kept apart from hasTriggered so the AI case is recorded on its own.
	/// </summary>
	private bool hasTriggeredForAI;
	
	private void OnTriggerEnter(Collider _collider)
	{
		// The tutorial's AI rider passes the trigger too; it is counted once and sets nothing off.
		if (_collider.GetComponentInParent<TutorialAIControl>() != null)
		{
			hasTriggeredForAI = true;
			return;
		}
		if (hasTriggered || !_collider.CompareTag(DashConstants.PLAYER))
			return;

		// The player moves the tutorial on once, with this trigger's action and stage.
		hasTriggered = true;
		if (forceTutorialStage)
			Tutorial.ForceSetStage(tutorialStage);
		Tutorial.HandleTutorialStage(tutorialAction, tutorialStage);
	}
}
