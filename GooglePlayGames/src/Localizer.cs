/// <summary>
/// Looks terms up in the string table, as Localize.text does, under the names some screens use.
/// </summary>
public class Localizer
{
	public static readonly Localizer instance = new Localizer();

	public static Localizer GetInstance()
	{
		return instance;
	}

	public static string Localize(string key)
	{
		return global::Localize.text(key);
	}

	public string GetLocalization(string key)
	{
		return Localize(key);
	}

	public string Translate(string key)
	{
		return Localize(key);
	}

	public string string_replace(string source, string token, string value)
	{
		return source.Replace(token, value);
	}
}
