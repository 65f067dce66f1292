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
	{}
}
