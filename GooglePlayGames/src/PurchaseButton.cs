using Prime31;
using UnityEngine;

/// <summary>
/// Shows a Cost and handles clicks. ClickHandler takes priority, then PurchaseHandler; only when
/// both are unset does the button spend the price itself.
/// </summary>
public class PurchaseButton : BaseMonoBehaviour, F_EventListener
{
	public enum CurrencyType
	{
		COINS,
		LIFE_CRYSTALS,
		MEDALLIONS
	} // CurrencyType

	public enum PurchaseFailureReason
	{
		NOT_ENOUGH_COINS,
		NOT_ENOUGH_LIFE_CRYSTALS,
		PURCHASE_CANCELLED,
		NO_CONNECTION_TO_STORE,
		NONE
	} // PurchaseFailureReason

	public enum TriState
	{
		No
	}

	public enum CostType
	{
		Coin,
		Crystal
	}

	/// <summary>
	/// A price as a skip button shows it: the quantity, a tri-state flag and the currency.
	/// </summary>
	public class ButtonState
	{
		public int cost;
		public int state;
		public CostType costType;

		public ButtonState(int cost, int state, CostType costType)
		{
			this.cost = cost;
			this.state = state;
			this.costType = costType;
		}
	}

	public const string PURCHASE_SUCCESS = "eventPurchaseSuccess";

	[SerializeField] private F_Button button;

	[SerializeField] private F_Button unavailableButton;

	[SerializeField] private TextMeshPlus priceText;
	[SerializeField] private TextMeshPlus priceTextNoIcon;

	[SerializeField] private GameObject coinIcon;
	[SerializeField] private GameObject lifeCrystalIcon;

	[SerializeField] private GameObject paidRoot;
	[SerializeField] private GameObject freeRoot;
	[SerializeField] private GameObject unavailableRoot;

	public System.Action<F_Button> ClickHandler = null;
	public System.Action<PurchaseButton> PurchaseHandler = null;
	public System.Action<PurchaseButton, PurchaseFailureReason> PurchaseFailedHandler = null;

	public string userData;

	/// <summary>
	/// What the button sells: the product id, the bundle and the uses a consumable grants, read by
	/// the shop when it grants the purchase.
	/// </summary>
	public string productId;
	public ShopPurchasableManager.Bundle bundle;
	public int consumableCount;

	public string ui;

	/// <summary>
	/// Called with the button once a purchase has succeeded; purchaseMade, purchaseAction and
	/// SetOnPurchaseSuccess are the same callback.
	/// </summary>
	public System.Action<PurchaseButton> OnSuccess = null;

	public System.Action<PurchaseButton> purchaseMade
	{
		get { return OnSuccess; }
		set { OnSuccess = value; }
	}

	public System.Action<PurchaseButton> purchaseAction
	{
		get { return OnSuccess; }
		set { OnSuccess = value; }
	}

	public void SetOnPurchaseSuccess(System.Action<PurchaseButton> handler)
	{
		OnSuccess = handler;
	}

	/// <summary>
	/// What the button sells, as the popup it is bought from tags it.
	/// </summary>
	public ItemDefinition itemDefinition = new ItemDefinition();

	/// <summary>
	/// Set by the continue popup to hear of a completed purchase, after OnSuccess.
	/// </summary>
	public System.Action<F_Button> OnPurchaseCompleted = null;

	/// <summary>
	/// The key that would click the button; no keys are read in this build.
	/// </summary>
	public void SetMappedKeyCode(KeyCode keyCode)
	{
	}

	/// <summary>
	/// Pauses and resumes the countdown of the popup the button is offered on.
	/// </summary>
	public void PauseTimer()
	{
		LeanTween.pause(GetComponentInParent<PopUpGOAbstract>().gameObject);
	}

	public void ResumeTimer()
	{
		LeanTween.resume(GetComponentInParent<PopUpGOAbstract>().gameObject);
	}

	/// <summary>
	/// All three roots are cleared before UpdatePrice picks one. A null Cost ends on the
	/// unavailable root.
	/// </summary>
	public Cost Price
	{
		set
		{
			price = value;

			unavailableRoot.SetActive(false);
			paidRoot.SetActive(false);
			freeRoot.SetActive(false);

			UpdatePrice();
		}
	}

	private Cost price;

	/// <summary>
	/// The currency the price is paid in: coins, or else life crystals.
	/// </summary>
	public CurrencyType currencyType
	{
		get { return price.purchaseCurrency.Type == CurrencyItem.ADTYPE_COINS ? CurrencyType.COINS : CurrencyType.LIFE_CRYSTALS; }
	}

	public void SetCost(Cost cost)
	{
		Price = cost;
	}

	/// <summary>
	/// The challenge this button skips, priced at the challenge's skip cost.
	/// </summary>
	public MissionManager<GeneralMissionManager>.MissionProgress challenge;

	public void SetMission(MissionManager<GeneralMissionManager>.MissionProgress challenge)
	{
		this.challenge = challenge;
		Price = challenge.GetSkipCost();
	}

	/// <summary>
	/// Sets the button up to sell an item, here an upgrade definition, clickable or not.
	/// </summary>
	public void Init(string itemId, bool isEnabled)
	{
		productId = itemId;
		SetIsEnabled(isEnabled);
	}

	/// <summary>
	/// Sets the price from a skip button's state, in crystals or coins.
	/// </summary>
	public ButtonState display
	{
		set { Price = value.costType == CostType.Crystal ? new Cost(0, value.cost, null) : new Cost(value.cost, 0, null); }
	}

	/// <summary>
	/// The object of the clickable button, which callers hide and show.
	/// </summary>
	public GameObject TheButtonRoot
	{
		get { return button.gameObject; }
	}

	public bool hidden
	{
		set { gameObject.SetActive(!value); }
	}

	public void SetIsEnabled(bool isEnabled)
	{
		button.SetIsEnabled(isEnabled);
	}

	public bool Interactable
	{
		set { SetIsEnabled(value); }
	}

	/// <summary>
	/// Shows the button again with its price redrawn.
	/// </summary>
	public void ResetButton()
	{
		TheButtonRoot.SetActive(true);
		UpdatePrice();
	}

	private string purchaseInProgressId;

	#region Unity Events

	/// <summary>
	/// The colour prefix is chosen by affordability. Priced text with a currency icon goes to
	/// priceText, and everything else goes to priceTextNoIcon.
	/// </summary>
	private void SetTextFormatted(string formattedText, bool icon, bool affordable = true)
	{
		const string negativeTextColor = "[57221B]";
		const string positiveTextColor = "[3A393C]";

		if (icon == true)
		{
			priceText.text = (affordable ? positiveTextColor : negativeTextColor) + formattedText;
		}
		else
		{
			priceTextNoIcon.text = (affordable ? positiveTextColor : negativeTextColor) + formattedText;
		}
	}

	protected override void Start()
	{
		base.Start();
		UpdatePrice();

		// Both listeners are added here and removed in OnDestroy.
		EventManager.Instance.AddListener(PurchasableItemsManager.CURRENCY_CHANGE, OnCurrencyChange);

		button.OnClick += OnPurchaseClick;
		unavailableButton.OnClick += OnUnavailableClick;

		EventManager.Instance.AddListener(PaymentManager.PURCHASE_SUCCESS, OnPurchaseSuccess);
		EventManager.Instance.AddListener(PaymentManager.PURCHASE_FAILURE, OnPurchaseFailure);
		EventManager.Instance.AddListener(PaymentManager.PURCHASE_CANCELLED, OnPurchaseCancelled);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		EventManager.Instance.RemoveListener(PurchasableItemsManager.CURRENCY_CHANGE, OnCurrencyChange);
		EventManager.Instance.RemoveListener(PaymentManager.PURCHASE_SUCCESS, OnPurchaseSuccess);
		EventManager.Instance.RemoveListener(PaymentManager.PURCHASE_FAILURE, OnPurchaseFailure);
		EventManager.Instance.RemoveListener(PaymentManager.PURCHASE_CANCELLED, OnPurchaseCancelled);
	}

	#endregion

	private void UpdatePrice()
	{
		if (price == null)
		{
			freeRoot.SetActive(false);

			coinIcon.SetActive(false);
			lifeCrystalIcon.SetActive(false);

			paidRoot.SetActive(false);
			unavailableRoot.SetActive(true);

			return;
		}

		// The price counts as free only when all three currencies are null or have a quantity of 0
		// or less. For example, 0 coins with no xp or medallion cost is free.
		if ((price.purchaseCurrency == null || price.purchaseQuantity <= 0) &&
			(price.xpCurrency == null || price.xpQuantity <= 0) &&
			(price.medallionCurrency == null || price.medallionQuantity <= 0))
		{
			freeRoot.SetActive(true);
		}
		else
		{
			freeRoot.SetActive(false);
		}

		coinIcon.SetActive(false);
		lifeCrystalIcon.SetActive(false);

		bool icon = false;
		bool affordable = true;
		string formattedText = "";

		// Priority is purchase currency, then xp, then medallions; only the first one present is
		// shown. Only coins and life crystals get an icon and an affordability check, so xp and
		// medallion prices always show as affordable.
		if (price.purchaseCurrency != null && price.purchaseQuantity > 0)
		{
			icon = true;

			if (price.purchaseCurrency.Type == CurrencyItem.ADTYPE_COINS)
			{
				coinIcon.SetActive(true);

				// Ties count as affordable: a balance of 50 against a price of 50 passes.
				affordable = WalletManager.Instance.CoinBalance >= price.purchaseQuantity;

				formattedText = DashTypes.FormatPriceString(price.purchaseQuantity, true, false);
			}
			else if (price.purchaseCurrency.Type == CurrencyItem.ADTYPE_LIFECRYSTALS)
			{
				lifeCrystalIcon.SetActive(true);

				affordable = WalletManager.Instance.LifeCrystalBalance >= price.purchaseQuantity;

				formattedText = DashTypes.FormatPriceString(price.purchaseQuantity, false, true);
			}
		}
		else if (price.xpCurrency != null && price.xpQuantity > 0)
		{
			formattedText = DashTypes.FormatPriceString(price.xpQuantity, false, false);
		}
		else if (price.medallionCurrency != null && price.medallionQuantity > 0)
		{
			formattedText = string.Format("{0}", price.medallionQuantity);
		}

		SetTextFormatted(formattedText, icon, affordable);

		// Exactly one of the paid and free roots is active.
		paidRoot.SetActive(freeRoot.activeSelf == false);
		unavailableRoot.SetActive(false);
	}

	private void OnCurrencyChange(EventParamsInfo epi)
	{
		UpdatePrice();
	}

	/// <summary>
	/// A set ClickHandler replaces purchasing entirely. It receives the serialized button rather
	/// than the clicked argument.
	/// </summary>
	private void OnPurchaseClick(F_Button clicked)
	{
		if (ClickHandler != null)
		{
			ClickHandler(button);
			return;
		}

		Purchase();
	}

	public void Purchase()
	{
		if (PurchaseHandler != null)
		{
			PurchaseHandler(this);
			return;
		}

		// A real-money price is in progress under its product id, so no success is reported here:
		// the store is asked, and its success event reports it.
		purchaseInProgressId = price == null ? null : price.iapId;
		if (!string.IsNullOrEmpty(purchaseInProgressId))
		{
			SkynestPayment.Instance.AttemptToPurchase(purchaseInProgressId);
		}

		// no prices = free!
		if (price == null || ((price.purchaseCurrency == null || price.purchaseQuantity <= 0) && (price.xpCurrency == null || price.xpQuantity <= 0)))
		{
			PurchaseSuccess();
			return;
		}

		// Spends every transaction item in the price, then reports success. An item the wallet
		// can't cover fails the purchase for want of its currency.
		foreach (Cost item in price.ConverToTransactionItems())
		{
			if (!WalletManager.Instance.PurchaseItem(item, false))
			{
				PurchaseFailure(item.purchaseCurrency.Type == CurrencyItem.ADTYPE_COINS ? PurchaseFailureReason.NOT_ENOUGH_COINS : PurchaseFailureReason.NOT_ENOUGH_LIFE_CRYSTALS);
				return;
			}
		}

		PurchaseSuccess();
	}

	/// <summary>
	/// With no purchase id in progress, PURCHASE_SUCCESS is posted here. With one, only the loading
	/// screen is dismissed, and the price is redrawn in both cases.
	/// </summary>
	private void PurchaseSuccess()
	{
		// if there is an id, then we will recieve an event for success so we don't want to call it here.
		if (string.IsNullOrEmpty(purchaseInProgressId))
		{
			EventManager.Instance.PostEvent(PURCHASE_SUCCESS, EventAction.PurchaseSuccessful, this);
			if (OnSuccess != null)
			{
				OnSuccess(this);
			}
			if (OnPurchaseCompleted != null)
			{
				OnPurchaseCompleted(button);
			}
		}
		else
		{
			LoadScreenController.Instance.UnpopLoadingScreen();
		}

		UpdatePrice();
	}

	/// <summary>
	/// A set PurchaseFailedHandler replaces all default handling. Otherwise, insufficient currency
	/// goes to the shop, a cancel does nothing, and a missing store connection shows a popup. The
	/// price is always redrawn afterwards.
	/// </summary>
	private void PurchaseFailure(PurchaseFailureReason failureReason)
	{
		if (PurchaseFailedHandler != null)
		{
			PurchaseFailedHandler(this, failureReason);
		}
		else if (failureReason == PurchaseFailureReason.NOT_ENOUGH_COINS)
		{
			PurchaseFailureHandlers.Instance.GoToShopDueToInsufficientCurrency(this, failureReason);
		}
		else if (failureReason == PurchaseFailureReason.NOT_ENOUGH_LIFE_CRYSTALS)
		{
			PurchaseFailureHandlers.Instance.GoToShopDueToInsufficientCurrency(this, failureReason);
		}
		else if (failureReason == PurchaseFailureReason.PURCHASE_CANCELLED)
		{

		}
		else if (failureReason == PurchaseFailureReason.NO_CONNECTION_TO_STORE)
		{
			PopUp_SimpleOk popup = ComponentSpawner.Create<PopUp_SimpleOk>();
			popup.SetPopupData("l_65", "l_book_of_rak_store_failure", "l_43");
			F_PanelManager.Instance.DelayedOpenPopup(popup);
		}

		UpdatePrice();
	}

	private void OnUnavailableClick(F_Button clicked)
	{
		PopUp_SimpleOk popup = ComponentSpawner.Create<PopUp_SimpleOk>();
		popup.SetPopupData("l_119", "l_120", "l_36");
		F_PanelManager.Instance.DelayedOpenPopup(popup);
	}

	/// <summary>
	/// The store's success, failure or cancel answers only the purchase this button has in
	/// progress, the product id being the event's value; once answered it is no longer in progress.
	/// </summary>
	private bool AnswersPurchaseInProgress(EventParamsInfo epi)
	{
		if (string.IsNullOrEmpty(purchaseInProgressId) || purchaseInProgressId != epi.value as string)
		{
			return false;
		}
		purchaseInProgressId = null;
		return true;
	}

	private void OnPurchaseSuccess(EventParamsInfo epi)
	{
		if (AnswersPurchaseInProgress(epi))
		{
			PurchaseSuccess();
		}
	}

	private void OnPurchaseFailure(EventParamsInfo epi)
	{
		if (AnswersPurchaseInProgress(epi))
		{
			PurchaseFailure(PurchaseFailureReason.NO_CONNECTION_TO_STORE);
		}
	}

	private void OnPurchaseCancelled(EventParamsInfo epi)
	{
		if (AnswersPurchaseInProgress(epi))
		{
			PurchaseFailure(PurchaseFailureReason.PURCHASE_CANCELLED);
		}
	}

	private void OnReconnect(EventParamsInfo epi)
	{
		LoadScreenController.Instance.SetConnecting(false);
	}

	/// <summary>
	/// Redraws on every enable so the price and affordability match the current balances.
	/// </summary>
	private void OnEnable()
	{
		UpdatePrice();
	}
}
