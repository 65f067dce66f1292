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

	protected override void Start()
	{
	}

	protected override void OnDestroy()
	{
	}

	public void GoToShopDueToInsufficientCurrency(PurchaseButton button, PurchaseButton.PurchaseFailureReason reason)
	{
	}

	public void PromptToBuyCheapestSufficientCurrency(PurchaseButton button, PurchaseButton.PurchaseFailureReason reason)
	{
	}

	private void PromptToBuySufficientCoins(PurchaseButton button)
	{
	}

	private void PromptToBuySufficientLifeCrystals(PurchaseButton button)
	{
	}

	private void OnPurchaseSuccess(EventParamsInfo epi)
	{
	}

	private void OnPurchaseFailure(EventParamsInfo epi)
	{
	}

	private void OnPurchaseCancelled(EventParamsInfo epi)
	{
	}
}
