/// <summary>
/// The player's purse: the coin and life crystal balances kept in the save (DashApplication), and
/// the spending of a price's transaction items, each a single-currency Cost.
/// </summary>
public class WalletManager : SingletonManager<WalletManager>
{
	public const string EVENT_LevelUp = "walletLevelUp";

	public int CoinBalance
	{
		get { return DashApplication.GetCoins(); }
	}

	public int LifeCrystalBalance
	{
		get { return DashApplication.GetLifeCrystals(); }
	}

	/// <summary>
	/// Spends one transaction item; a balance too low for it is refused and left as it was. When
	/// notify is set, CURRENCY_CHANGE is posted after the spend.
	/// </summary>
	public bool PurchaseItem(Cost item, bool notify = true)
	{
		if (item.purchaseCurrency.Type == CurrencyItem.ADTYPE_COINS)
		{
			if (CoinBalance < item.purchaseQuantity)
			{
				return false;
			}
			DashApplication.SetCoins(CoinBalance - item.purchaseQuantity);
		}
		else
		{
			if (LifeCrystalBalance < item.purchaseQuantity)
			{
				return false;
			}
			DashApplication.SetLifeCrystals(LifeCrystalBalance - item.purchaseQuantity);
		}

		if (notify)
		{
			EventManager.Instance.PostEvent(PurchasableItemsManager.CURRENCY_CHANGE);
		}
		return true;
	}

	/// <summary>
	/// Grants what the catalogue's bundle of that id holds, once it has been paid for.
	/// </summary>
	public void PurchaseItemWithId(string itemId)
	{
		ShopPurchasableManager.Instance.GrantBundleWithId(itemId);
	}
}
