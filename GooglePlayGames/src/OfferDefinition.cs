/*
 * Shop item adding an offer's bundle id, sprite, title and description.
 */
using System;
using LitJson;

public partial class OfferDefinition : ShopPurchasableManager.ShopItem
{
	public string bundleId;
    public string sprite;
    public string title;
    public string description;
}
