using System.Collections.Generic;

/// <summary>
/// The dialog entries of the tutorial's conversation.
/// </summary>
public class TutorialSpeechConversationData
{
	public List<TutorialSpeechDialogEntryData> DialogEntries = new List<TutorialSpeechDialogEntryData>();
}
