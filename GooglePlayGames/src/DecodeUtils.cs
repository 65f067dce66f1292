using System.Collections.Generic;

/// <summary>
/// Names the ways the credits' localized text is encoded. No decoder is written here: a text added
/// with a decode method is added exactly as given, still encoded.
/// </summary>
public static class DecodeUtils
{
	public enum DecodeMethod
	{
		QUALIRASU,
		JAPANESE
	}

	public static void Add(this Dictionary<string, string> dictionary, string key, string value, DecodeMethod method)
	{
		dictionary.Add(key, value);
	}
}
