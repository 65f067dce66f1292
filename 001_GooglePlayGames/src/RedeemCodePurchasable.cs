using UnityEngine;

/// <summary>
/// Shop row holding a single redeem-code button.
/// </summary>
public class RedeemCodePurchasable : MonoBehaviour
{
	[SerializeField] private F_Button redeemCodeButton;

	public float ySpacing;

	private void Awake()
	{
	}

	private void OnClickRedeemCode(F_Button button)
	{
	}
}
