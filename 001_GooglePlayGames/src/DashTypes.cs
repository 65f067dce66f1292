using System.Globalization;

/// <summary>
/// Shared formatting of the game's values.
/// </summary>
public static class DashTypes
{
	/// <summary>
	/// A price with thousands separators, e.g. 1500 as "1,500". The button's icon shows the
	/// currency, so the coin and life crystal flags add nothing to the text.
	/// </summary>
	public static string FormatPriceString(int price, bool coins, bool lifeCrystals)
	{
		return price.ToString("N0", CultureInfo.InvariantCulture);
	}
}
