using System;
using System.Collections.Generic;

/// <summary>
/// The game's configuration as the shop screen reads it: the shop catalogue's items by shop
/// section and its store items. The catalogue is loaded at start, so what waits for the
/// configuration runs at once.
/// </summary>
public static class GameConfigurationManager
{
	public static Dictionary<string, ShopItem> dictionaryShopItems
	{
		get { return ShopPurchasableManager.Instance.GetItemsBySection(); }
	}

	public static ShopPurchasableManager.IAPShopItem[] shopIapItems
	{
		get { return ShopPurchasableManager.Instance.GetIAPShopItems(); }
	}

	public static void OnLoad(Action onLoaded)
	{
		onLoaded();
	}
}
