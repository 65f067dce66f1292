using UnityEngine;

/// <summary>
/// The tutorial pointers shown on screens (see TutorialBehavior) and the names of their
/// parameters.
/// </summary>
public static class PointerService
{
	public const string EVENT_TYPE = "eventType";
	public const string ACTION_HIDE_NAME = "actionHideName";

	/// <summary>
	/// Removes every pointer shown.
	/// </summary>
	public static void Hide()
	{
		foreach (TutorialBehavior pointer in Object.FindObjectsOfType(typeof(TutorialBehavior)))
		{
			Object.Destroy(pointer.gameObject);
		}
	}
}
