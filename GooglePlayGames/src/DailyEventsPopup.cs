using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The daily events window, in tabs; the tab to show first can be picked when it opens.
/// </summary>
public class DailyEventsPopup : PopUpGOAbstract
{
	public string SelectedTab;

	/// <summary>
	/// Selects the tab named under AutoTabSelection.KEY, when there is one.
	/// </summary>
	public IEnumerator PopulateTabs(Dictionary<string, string> tabParameters)
	{
		if (tabParameters.ContainsKey(AutoTabSelection.KEY))
		{
			SelectedTab = tabParameters[AutoTabSelection.KEY];
		}
		yield break;
	}
}
