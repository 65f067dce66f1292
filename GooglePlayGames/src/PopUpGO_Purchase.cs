global using PopUp_Purchase = PopUpGO_Purchase;
using UnityEngine;

public class PopUpGO_Purchase : PopUpGOAbstract
{
    public const string PURCHASE_PROMPT_LOC = "ui_purchase_prompt";

	public TextMeshPlus titleText;
	public TextMeshPlus bodyText;
	
	private   int                   quantity;
	private   Cost                  costToPurchase;
	[SerializeField] private PurchaseButton   purchaseButton = null;
	public GameObject backShadow;

	/// <summary>
	/// parameters[1], when given, is the body's localization key. A currency pack as parameters[2]
	/// makes the window a prompt to buy it; without one it is a receipt with nothing to buy.
	/// </summary>
	public override void CreatePopUpWindow (params object[] parameters)
	{
		if (parameters.Length > 1)
			bodyText.SetLocalizedText((string)parameters[1]);
		if (parameters.Length > 2)
		{
			CurrencyItem pack = (CurrencyItem)parameters[2];
			titleText.SetLocalizedText(PURCHASE_PROMPT_LOC);
			quantity = pack.CurrencyAmount;
			costToPurchase = pack.CurrencyCost;
			purchaseButton.productId = pack.productId;
			purchaseButton.SetCost(costToPurchase);
			purchaseButton.OnSuccess = OnSuccess;
			purchaseButton.PurchaseFailedHandler = OnPurchaseFailure;
		}
		else
		{
			purchaseButton.hidden = true;
		}
	}
	
	public void SetCurrencyReward(int amount)
	{
		quantity = amount;
	}

    /// <summary>
    /// The pack has been paid: the shop grants it and the prompt closes.
    /// </summary>
    private void OnSuccess(PurchaseButton purchaseButton)
    {
        ShopPurchasableManager.Instance.OnCurrencyPurchased(purchaseButton);
        ExitPanel(new string[] { ExitButtonResult.OK.ToString() });
    }

    private void OnPurchaseFailure(PurchaseButton button, PurchaseButton.PurchaseFailureReason reason)
    {
        ExitPanel(new string[] { ExitButtonResult.CANCEL.ToString() });
    }

	/// <summary>
	/// Passes the exit parameters straight to the callback; nothing happens when no callback is
	/// set.
	/// </summary>
	protected override void ExitPanel(string[] parameters)
	{
        if (_exitCallback != null)
		{
			_exitCallback(parameters);
		}
	}	

}
