using LitJson;
using UnityEngine;

[PromoType("currency")]
public class PromoCurrency : Promo
{
	private string currencySku;
	/// <summary>
	/// Factor applied to the currency, so 1.5 turns 100 units into 150.
	/// </summary>
	private float currencyMultiplier;
	
	public override void Initialize (JsonData jsonData)
	{}

	public override void Activate()
	{}
	
	public override void Deactivate()
	{}
}
