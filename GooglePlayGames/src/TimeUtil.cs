using System;

/// <summary>
/// The time the game stamps events with: GMT.
/// </summary>
public static class TimeUtil
{
	public static DateTime GMTTime
	{
		get { return DateTime.UtcNow; }
	}
}
