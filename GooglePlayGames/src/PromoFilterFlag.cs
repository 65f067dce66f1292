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
	{
		flag = (string)jsonData["flag"];
		cooldownMinutes = (int)jsonData["cooldown"];
	}

	/// <summary>
	/// A flag raised through PromoSystem.SetPromoFlag holds for cooldownMinutes after it was
	/// raised.
	/// </summary>
	public override bool Passes()
	{
		System.DateTime raised;
		return PromoSystem.Instance.TryGetPromoFlagTime(flag, out raised) && System.DateTime.UtcNow < raised.AddMinutes(cooldownMinutes);
	}
}
