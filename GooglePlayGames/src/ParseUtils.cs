/// <summary>
/// Number parsing that never throws.
/// </summary>
public static class ParseUtils
{
	/// <summary>
	/// The whole number written in the text, or 0 when it holds none.
	/// </summary>
	public static int ParseInt(string text)
	{
		int value;
		int.TryParse(text, out value);
		return value;
	}
}
