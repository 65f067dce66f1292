/// <summary>
/// Ends tutorials by name: the tutorial that listens for END_TUTORIALS with its name stops.
/// </summary>
public static class TutorialController
{
	public const string END_TUTORIALS = "endTutorials";

	public static void EndTutorials(string tutorialName)
	{
		F_Event.DispatchEvent(END_TUTORIALS, tutorialName);
	}
}
