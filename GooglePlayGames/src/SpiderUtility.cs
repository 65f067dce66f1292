/// <summary>
/// Text helpers for right-to-left languages.
/// </summary>
public static class SpiderUtility
{
	/// <summary>
	/// Puts the numbers of the text in reading order; the game's language reads left to right, so
	/// the text stays as it is.
	/// </summary>
	public static string reorderStringNumbers(string text)
	{
		return text;
	}
}
