/// <summary>
/// The saved localization choice: currentLanguage indexes the languages, 0 being the first.
/// </summary>
public class LocalizationSave
{
	public int currentLanguage;
}
