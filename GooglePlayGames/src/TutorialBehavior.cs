using UnityEngine;

/// <summary>
/// A tutorial pointer shown on an object, and the names of the parameters it is shown with.
/// </summary>
public class TutorialBehavior : MonoBehaviour
{
	public const string NEW_STORY_SPAWN_SPEED = "newStorySpawnSpeed";
	public const string NEW_STORY_SLIDE_SPEED = "newStorySlideSpeed";
	public const string NEW_STORY_SLIDE_DISTANCE = "newStorySlideDistance";
	public const string NEW_STORY_ACTION = "newStoryAction";
	public const string NEW_STORY_TOUCH = "newStoryTouch";
	public const string CIRCLE_PARAM_RADIUS = "circleParamRadius";

	/// <summary>
	/// The parameters this pointer was shown with, by the names above.
	/// </summary>
	public EventParamsInfo parameters;

	/// <summary>
	/// Shows a copy of the pointer under the target, named pointerName, with the parameters.
	/// </summary>
	public static void DisplayTutorial(GameObject pointer, EventParamsInfo parameters, GameObject target, string pointerName)
	{
		GameObject shown = Instantiate(pointer, target.transform);
		shown.name = pointerName;
		shown.AddComponent<TutorialBehavior>().parameters = parameters;
	}
}
