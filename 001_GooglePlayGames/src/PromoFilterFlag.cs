using LitJson;
using UnityEngine;

[PromoFilterType("flag")]
public class PromoFilterFlag : PromoFilter
{
	private string flag;
	/// <summary>
	/// Cooldown is in minutes, so 90 means one and a half hours.
	/// </summary>
	private int cooldownMinutes;
	
	public override void Initialize (JsonData jsonData)
	{}
}
