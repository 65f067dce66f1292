using UnityEngine;

/// <summary>
/// The tutorials around the game: which ones were shown this session and across sessions, the
/// hand pointers shown on panels, and the tutorial mission of each stage.
/// </summary>
public class TutorialManager : SingletonManager<TutorialManager>
{
	public const string STORY_PICKUP_COLLECT = "story_pickup_collect";
	public const string FIRE_MISSILE_EVENT = "fire_missile_event";
	public const string TAP_FOR_DIALOG_CALLED = "tap_for_dialog_called";
	public const string DECELERATION_NOTIFICATION = "deceleration_notification";

	/// <summary>
	/// The objects showTut shows (loaded from Resources under these names) and the panels they
	/// are shown on.
	/// </summary>
	public const string POINTER = "pointer";
	public const string POINTERGLOW = "pointerGlow";
	public const string PANELSUMMARY = "panelSummary";

	public static SessionTutorials SessionTutorials = new SessionTutorials();
	public static PersistedTutorials PersistedTutorials = new PersistedTutorials();

	public GameObject pointer;
	public GameObject pointerGlow;

	/// <summary>
	/// Starts the session's tutorials again from the persisted state: none is shown yet this
	/// session.
	/// </summary>
	public static void InitializeTutorialsFromState()
	{
		SessionTutorials = new SessionTutorials();
	}

	/// <summary>
	/// Creates the pointer or its glow (POINTER or POINTERGLOW) for the panel, ready for the panel
	/// to place.
	/// </summary>
	public void showTut(string tutorialObject, string panel)
	{
		GameObject shown = (GameObject)Instantiate(Resources.Load(tutorialObject));
		shown.name = panel + "_" + tutorialObject;
		if (tutorialObject == POINTER)
			pointer = shown;
		else
			pointerGlow = shown;
	}

	/// <summary>
	/// The tutorial mission of the stage, or null: the game's data defines no tutorial missions.
	/// </summary>
	public Mission<TutorialManager> GetMission(Tutorial.TutorialStage stage)
	{
		return null;
	}
}
