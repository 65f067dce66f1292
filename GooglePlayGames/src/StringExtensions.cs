/// <summary>
/// Helpers called on a string itself: string.IsNullOrWhiteSpace, and title case.
/// </summary>
public static class StringExtensions
{
	public static bool IsNullOrWhiteSpace(this string text)
	{
		return string.IsNullOrWhiteSpace(text);
	}

	/// <summary>
	/// The text with each word capitalized: "REGIS two" gives "Regis Two".
	/// </summary>
	public static string ToProper(this string text)
	{
		return System.Globalization.CultureInfo.InvariantCulture.TextInfo.ToTitleCase(text.ToLowerInvariant());
	}
}
