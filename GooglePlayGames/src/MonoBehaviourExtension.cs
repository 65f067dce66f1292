using UnityEngine;

/// <summary>
/// Helpers for scripts: the UI screen's anchor, and showing or hiding a script's object.
/// </summary>
public static class MonoBehaviourExtension
{
	/// <summary>
	/// Where screen pointers go; while nothing has set it, they go to the top of the scene.
	/// </summary>
	public static Transform UiScreenAnchor;

	public static void Show(this MonoBehaviour behaviour)
	{
		behaviour.gameObject.SetActive(true);
	}

	public static void Hide(this MonoBehaviour behaviour)
	{
		behaviour.gameObject.SetActive(false);
	}
}
