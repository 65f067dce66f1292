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

	public override void CreatePopUpWindow (params object[] parameters)
	{
	}
	
	public void SetCurrencyReward(int amount)
	{
		quantity = amount;
	}

    private void OnSuccess(PurchaseButton purchaseButton)
    {
    }

    private void OnPurchaseFailure(PurchaseButton button, PurchaseButton.PurchaseFailureReason reason)
    {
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
