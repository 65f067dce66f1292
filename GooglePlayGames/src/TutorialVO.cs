/// <summary>
/// The tutorial's voice-over: its events and the speech its dialog boxes show.
/// </summary>
public class TutorialVO
{
	public const string START_TUTORIAL_VO = "start_tutorial_vo";
	public const string FORCE_CLOSE_TUTORIAL_VO = "force_close_tutorial_vo";
	public const string TUTORIAL_SCREEN_OBJECT_PAWSED = "tutorial_screen_object_paused";
	public const string TUTORIAL_SCREEN_OBJECT_UNPAWSED = "tutorial_screen_object_unpaused";

	public static TutorialSpeech TutorialSpeech = new TutorialSpeech();
}
