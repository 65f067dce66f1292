using UnityEngine;

/// <summary>
/// Shop row holding a single redeem-code button.
/// </summary>
public class RedeemCodePurchasable : MonoBehaviour
{
	[SerializeField] private F_Button redeemCodeButton;

	public float ySpacing;

	/// <summary>
	/// The shop section the row is placed in, and the store item whose code it redeems, which
	/// InitializeClasses labels the button with, by the string table's text for its id.
	/// </summary>
	public GameObject Section
	{
		set { transform.parent = value.transform; }
	}

	public ShopPurchasableManager.IAPShopItem Item;

	public void InitializeClasses()
	{
		redeemCodeButton.SetButtonLabel(LocalizableTextMeshPlus.ResolveTerm(Item.simple_id));
	}

	private void Awake()
	{
		redeemCodeButton.OnClick += OnClickRedeemCode;
	}

	/// <summary>
	/// Opens the code redemption popup.
	/// </summary>
	private void OnClickRedeemCode(F_Button button)
	{
		CodeRedemptionPopup.Show();
	}
}
