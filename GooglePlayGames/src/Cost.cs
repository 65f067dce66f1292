using System.Collections.Generic;

public class Cost {
	/// <summary>
	/// Free is null, so a null Cost stands for free.
	/// </summary>
	public static Cost Free = null;

	private int _coins;
	public int coins { set { _coins = value; } }

	private int _crystals;
	public int crystals { set { _crystals = value; } }

	public string iapId;

	/// <summary>
	/// A price has no xp or medallion part, so these stay unset.
	/// </summary>
	public CurrencyItem xpCurrency;
	public int xpQuantity;
	public CurrencyItem medallionCurrency;
	public int medallionQuantity;

	/// <summary>
	/// For anything that is free
	/// </summary>
	public Cost() {
		_coins = 0;
		_crystals = 0;
		iapId = null;
	}

	public Cost(int coins, int crystals, string iapId) {
		_coins = coins;
		this._crystals = crystals;
		this.iapId = iapId;
	}

	/// <summary>
	/// The price of a bundle.
	/// </summary>
	public Cost(ShopPurchasableManager.Bundle bundle) {
		Cost price = bundle.Price;
		_coins = price._coins;
		_crystals = price._crystals;
		iapId = price.iapId;
	}

	/// <summary>
	/// The currency the price is shown in: coins when it has coins, otherwise life crystals when it
	/// has crystals, otherwise none.
	/// </summary>
	public CurrencyItem purchaseCurrency {
		get {
			if (_coins <= 0 && _crystals <= 0) {
				return null;
			}
			CurrencyItem currency = new CurrencyItem();
			currency.itemType = _coins > 0 ? CurrencyItem.ADTYPE_COINS : CurrencyItem.ADTYPE_LIFECRYSTALS;
			return currency;
		}
	}

	/// <summary>
	/// The quantity of purchaseCurrency, also read as amount.
	/// </summary>
	public int purchaseQuantity {
		get { return _coins > 0 ? _coins : _crystals; }
	}

	public int amount {
		get { return purchaseQuantity; }
	}

	/// <summary>
	/// One single-currency Cost for each currency the price spends: coins first, then crystals.
	/// </summary>
	public List<Cost> purchaseItems {
		get { return ConverToTransactionItems(); }
	}

	public List<Cost> ConverToTransactionItems() {
		List<Cost> items = new List<Cost>();
		if (_coins > 0) {
			items.Add(new Cost(_coins, 0, null));
		}
		if (_crystals > 0) {
			items.Add(new Cost(0, _crystals, null));
		}
		return items;
	}
}
