/// <summary>
/// The tutorial's speech: one conversation of dialog entries.
/// </summary>
public class TutorialSpeech
{
	public TutorialSpeechConversationData ConversationData = new TutorialSpeechConversationData();
}
