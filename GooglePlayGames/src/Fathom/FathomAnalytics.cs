global using FathomAnalytics = Fathom.FathomAnalytics;
using System.Collections.Generic;

namespace Fathom
{
	/// <summary>
	/// The game's analytics events and funnels, also called as FathomAnalytics without the
	/// namespace. This build sends no analytics, so a call records nothing.
	/// </summary>
	public static class FathomAnalytics
	{
		public static void FireEvent(string eventName, Dictionary<string, string> attributes)
		{
		}

		public static void FunnelComplete(FunnelEventName funnel, string step)
		{
		}
	}
}
