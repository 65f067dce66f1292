/// <summary>
/// The tutorials that open with an intro screen, one a screen, each started once: starting one
/// marks it seen in PlayerPrefs; the scene's tutorial panel draws it.
/// </summary>
public static class TutorialWithIntroScreen
{
	public static void StartIfHasNotSeen(ScreenID screen)
	{
		string key = "seenIntroTutorial_" + screen;
		if (!PlayerPrefsX.GetBool(key))
		{
			PlayerPrefsX.SetBool(key, true);
		}
	}
}
