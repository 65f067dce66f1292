/// <summary>
/// The language menu, drawn by the scene's language panel; this build has none to show.
/// </summary>
public class LanguagesScript
{
	public static readonly LanguagesScript Instance = new LanguagesScript();

	public void ShowLanguageMenu()
	{
	}
}
