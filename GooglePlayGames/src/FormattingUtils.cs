using System;

/// <summary>
/// Formats values for display.
/// </summary>
public static class FormattingUtils
{
	/// <summary>
	/// The time in its two largest units: "2d 5h", "5h 3m", "3m 20s"; a time gone by gives "0s".
	/// </summary>
	public static string GetAbbreviatedTimeString(TimeSpan time)
	{
		if (time.TotalDays >= 1)
		{
			return string.Format("{0}d {1}h", (int)time.TotalDays, time.Hours);
		}
		if (time.TotalHours >= 1)
		{
			return string.Format("{0}h {1}m", time.Hours, time.Minutes);
		}
		if (time.TotalMinutes >= 1)
		{
			return string.Format("{0}m {1}s", time.Minutes, time.Seconds);
		}
		return string.Format("{0}s", Math.Max(0, time.Seconds));
	}
}
