using System.Collections.Generic;

/// <summary>
/// Looks terms up in the string table (LocalizationStringTable). A term the table does not hold
/// reads as itself.
/// </summary>
public static class Localize
{
	public static string text(string key)
	{
		return LocalizationStringTable.Lookup(key) ?? key;
	}

	/// <summary>
	/// The term's string with args filled in by string.Format.
	/// </summary>
	public static string Get(string key, params object[] args)
	{
		string value = text(key);
		return args.Length > 0 ? string.Format(value, args) : value;
	}

	/// <summary>
	/// The key and its string; the string is null when the table does not hold the key.
	/// </summary>
	public static KeyValuePair<string, string> GetLocalizedElement(string key)
	{
		return new KeyValuePair<string, string>(key, LocalizationStringTable.Lookup(key));
	}
}
