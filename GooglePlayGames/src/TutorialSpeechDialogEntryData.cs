/// <summary>
/// One line of the tutorial's speech: its id, the string id of its text, and whether it first
/// closes the voice-over that is running.
/// </summary>
public class TutorialSpeechDialogEntryData
{
	public string ID;
	public string TextID;
	public bool ClearMessages;
}
