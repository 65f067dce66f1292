/*
 * Promo "currency": while it shows, the named catalogue pack's amount is multiplied by the
 * multiplier, and it is divided by it again when the promo is taken down.
 */
using LitJson;
using UnityEngine;

[PromoType("currency")]
public class PromoCurrency : Promo
{
	private string currencySku;
	private float currencyMultiplier;
	
	public override void Initialize (JsonData jsonData)
	{
		base.Initialize(jsonData);
		currencySku = (string)jsonData["sku"];
		currencyMultiplier = (float)(double)jsonData["multiplier"];
	}

	/// <summary>
	/// The catalogue's pack gives its amount times the multiplier while the promo shows.
	/// </summary>
	public override void Activate()
	{
		PriceCatalogue.CurrencyEntry entry = PriceCatalogue.GetCurrencyEntry(currencySku);
		// Promo.Evaluate calls this only when the promo changes to shown, so each showing scales
		// the amount once, e.g. 100 with 1.5 becomes 150.
		entry.amount = Mathf.RoundToInt(entry.amount * currencyMultiplier);
		base.Activate();
	}
	
	public override void Deactivate()
	{
		PriceCatalogue.CurrencyEntry entry = PriceCatalogue.GetCurrencyEntry(currencySku);
		entry.amount = Mathf.RoundToInt(entry.amount / currencyMultiplier);
		base.Deactivate();
	}
}
