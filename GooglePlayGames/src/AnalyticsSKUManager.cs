using System.Collections.Generic;

/// <summary>
/// Records store purchases by product placement for analytics.
/// </summary>
public class AnalyticsSKUManager
{
	private static readonly AnalyticsSKUManager instance = new AnalyticsSKUManager();

	public static AnalyticsSKUManager Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// A starter pack bought: the event carries the placement and how many items the price spends.
	/// </summary>
	public void RecordStarterPackSuccess(List<Cost> purchaseItems, string placement)
	{
		GA_Dimensions dimensions = new GA_Dimensions(new BasicAttributes("placement", placement));
		dimensions.Add("items", purchaseItems.Count.ToString());
		FathomAnalytics.FireEvent("StarterPackSuccess", dimensions);
	}
}
