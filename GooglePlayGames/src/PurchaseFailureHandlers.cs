using UnityEngine;

/// <summary>
/// Singleton for purchase failures. PurchaseButton sends both insufficient coins and insufficient
/// life crystals to GoToShopDueToInsufficientCurrency.
/// </summary>
public class PurchaseFailureHandlers : SingletonManager<PurchaseFailureHandlers>, F_EventListener
{
	/// <summary>
	/// Only this class sets these, but anything can read them.
	/// </summary>
	public SkynestPayment.PurchaseStatus lastImpulsePurchaseStatus { get; private set; }

	public string lastImpulsePurchaseProductId { get; private set; }

	/// <summary>
	/// Hears how each store purchase ends, and records it.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		F_EventManager.AddListener(PaymentManager.PURCHASE_SUCCESS, OnPurchaseSuccess);
		F_EventManager.AddListener(PaymentManager.PURCHASE_FAILURE, OnPurchaseFailure);
		F_EventManager.AddListener(PaymentManager.PURCHASE_CANCELLED, OnPurchaseCancelled);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.RemoveAllEventListeners();
	}

	/// <summary>
	/// Opens the shop at the section of the currency the button's price wants; an open shop goes
	/// to that section.
	/// </summary>
	public void GoToShopDueToInsufficientCurrency(PurchaseButton button, PurchaseButton.PurchaseFailureReason reason)
	{
		ShopMenuScreen.GoToNeededShopCurrencySection(button, reason);
		ShopMenuScreen openShop = FindObjectOfType<ShopMenuScreen>();
		if (openShop != null)
		{
			openShop.HandleInitialTabAndScroll();
		}
		else
		{
			GuiManager.OpenPopUp(typeof(ShopMenuScreen), false);
		}
	}

	/// <summary>
	/// Offers the pack of the currency that is short, in place of the whole shop.
	/// </summary>
	public void PromptToBuyCheapestSufficientCurrency(PurchaseButton button, PurchaseButton.PurchaseFailureReason reason)
	{
		if (reason == PurchaseButton.PurchaseFailureReason.NOT_ENOUGH_COINS)
		{
			PromptToBuySufficientCoins(button);
		}
		else if (reason == PurchaseButton.PurchaseFailureReason.NOT_ENOUGH_LIFE_CRYSTALS)
		{
			PromptToBuySufficientLifeCrystals(button);
		}
	}

	/// <summary>
	/// The catalogue's coin pack, in the purchase popup.
	/// </summary>
	private void PromptToBuySufficientCoins(PurchaseButton button)
	{
		ShopItem pack = ShopPurchasableManager.Instance.GetItemsBySection()[CurrencyItem.ADTYPE_COINS];
		GuiManager.OpenPopUp(typeof(PopUp_Purchase), false, typeof(PopUp_Purchase).Name, PopUp_Purchase.PURCHASE_PROMPT_LOC, pack);
	}

	private void PromptToBuySufficientLifeCrystals(PurchaseButton button)
	{
		ShopItem pack = ShopPurchasableManager.Instance.GetItemsBySection()[CurrencyItem.ADTYPE_LIFECRYSTALS];
		GuiManager.OpenPopUp(typeof(PopUp_Purchase), false, typeof(PopUp_Purchase).Name, PopUp_Purchase.PURCHASE_PROMPT_LOC, pack);
	}

	private void OnPurchaseSuccess(EventParamsInfo epi)
	{
		lastImpulsePurchaseStatus = SkynestPayment.PurchaseStatus.Purchased;
		lastImpulsePurchaseProductId = epi.value as string;
	}

	private void OnPurchaseFailure(EventParamsInfo epi)
	{
		lastImpulsePurchaseStatus = SkynestPayment.PurchaseStatus.Failed;
		lastImpulsePurchaseProductId = epi.value as string;
	}

	private void OnPurchaseCancelled(EventParamsInfo epi)
	{
		lastImpulsePurchaseStatus = SkynestPayment.PurchaseStatus.Cancelled;
		lastImpulsePurchaseProductId = epi.value as string;
	}
}
