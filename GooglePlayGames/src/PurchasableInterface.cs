using System.Collections.Generic;

/// <summary>
/// Chooses among what the shop offers.
/// </summary>
public static class PurchasableInterface
{
	/// <summary>
	/// The first of the offers, or null when there is none.
	/// </summary>
	public static OfferDefinition BestOfferForPlayer(List<OfferDefinition> offers)
	{
		return offers.Count > 0 ? offers[0] : null;
	}
}
