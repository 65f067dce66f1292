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
	}
}
