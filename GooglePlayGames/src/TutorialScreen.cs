/// <summary>
/// The tutorial landmarks: the places on a screen that tutorials point at, unlocked once the
/// player has reached the screen. PlayerPrefs keeps which screens have theirs unlocked.
/// </summary>
public static class TutorialScreen
{
	public static void UpdateTutorialLandmarkUnlocks(ScreenID screen)
	{
		PlayerPrefsX.SetBool("tutorialLandmarks_" + screen, true);
	}
}
