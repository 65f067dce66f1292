/*
 * Lets a promo show only on listed screens: Initialize reads the names in the "placements" array,
 * and Passes checks that PromoSystem's current placement is one of them.
 */
using System.Collections.Generic;
using LitJson;

[PromoFilterType("placement")]
public class PromoFilterPlacement : PromoFilter
{
	/// <summary>
	/// Names of the placements this filter accepts.
	/// </summary>
	private List<string> validPlacements;
	
	public override void Initialize (JsonData jsonData)
	{
		validPlacements = new List<string>();
		foreach (JsonData placement in jsonData["placements"])
		{
			validPlacements.Add((string)placement);
		}
	}

	public override bool Passes()
	{
		return validPlacements.Contains(PromoSystem.Instance.CurrentPlacement);
	}
}
