namespace Fathom
{
	/// <summary>
	/// The analytics funnels that FathomAnalytics.FunnelComplete reports.
	/// </summary>
	public enum FunnelEventName
	{
		Sink_feature_homebaseextraction,
		Sink_feature_mysterybox,
		Funnel_feature_events
	}
}
