using LitJson;
using UnityEngine;

/// <summary>
/// This string is the filter's type name; keep it unique across filter classes.
/// </summary>
[PromoFilterType("date")]
public class PromoFilterDate : PromoFilter
{
	public override void Initialize (JsonData jsonData)
	{}
}
