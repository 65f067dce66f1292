/// <summary>
/// The marks that LocalizationStringTable reads on loading a language. A named value in a
/// localized string is written parameterPrefix + name + parameterSuffix.
/// </summary>
public static class Strings
{
	public const string parameterPrefix = "%";
	public const string parameterSuffix = "%";
	public const string lookupPrefix = "[[";
	public const string lookupSuffix = "]]";
}
