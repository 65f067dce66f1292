using System;
using System.Collections;

/// <summary>
/// The events window's server time, its leaving, and the metrics it logs through the FathomUtils
/// logger.
/// </summary>
public partial class EventsGOPopup
{
	/// <summary>
	/// The popup's metric logging and engine checks, reached as FathomUtils from its code.
	/// </summary>
	private static class FathomUtils
	{
		/// <summary>
		/// Logs the metric under its category: ("EventStartPlay", "Event", "details") logs
		/// "EventStartPlay: details" under "Event".
		/// </summary>
		public static void LogSafeMetricEvent(string metricName, string category, string detail)
		{
			global::FathomUtils.DebugLogger.Log(metricName + ": " + detail, category);
		}

		/// <summary>
		/// True for the engines of the practice challenges, whose names start "practice".
		/// </summary>
		public static bool IsPracticeChallengeEngineGroup(string engineName)
		{
			return engineName.StartsWith("practice", StringComparison.Ordinal);
		}
	}

	/// <summary>
	/// The popup listens to nothing beyond the notifier it joins when rewards are late.
	/// </summary>
	private void RegisterEventListeners()
	{
	}

	/// <summary>
	/// With no server, the device's clock stands for the server's.
	/// </summary>
	private IEnumerator GetServerTimeRoutine()
	{
		ServerTimeSuccess(DateTime.UtcNow);
		yield break;
	}

	/// <summary>
	/// Leaves the events screen.
	/// </summary>
	private void HideSVGGraphics()
	{
		Exit();
	}
}
