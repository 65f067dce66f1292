using UnityEngine;
using Xunit;

public class RedeemCodeTests : StandInTest
{
	[Fact]
	public void ACodeOfTheWrongLengthIsRefusedAndThePopupStaysForAnotherTry()
	{
		StartGame();
		// The shop's redeem row opens the popup; the code is typed and the keyboard closed.
		RedeemCodePurchasable row = (RedeemCodePurchasable)Object.Instantiate(Resources.Load<RedeemCodePurchasable>("Shop/RedeemCode"));
		row.transform.Find("redeemCodeButton").GetComponent<F_Button>().Click();
		CodeRedemptionGOPopup popup = Object.FindObjectOfType<CodeRedemptionGOPopup>();
		popup.RedemptionCode = "ABC123";
		popup.transform.Find("setFocusButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(1);

		PopUpGO_SimpleOk refusal = Object.FindObjectOfType<PopUpGO_SimpleOk>();
		Assert.Equal(TextMeshPlus.StaticLookupTerm(CodeRedemptionGOPopup.LOC_ERROR), refusal.screenText.text);
		Assert.Equal(2, GuiManager.Instance.PopUpBeingShownCount);

		// Eight characters make a code of the right length: it is not refused for its length, and with
		// no code in the catalogue to match it, the player is told it could not be rewarded.
		popup.RedemptionCode = "ABCD1234";
		popup.transform.Find("setFocusButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(1);
		Assert.Contains(Object.FindObjectsOfType<PopUpGO_SimpleOk>(), ok => ok.screenText.text == TextMeshPlus.StaticLookupTerm(CodeRedemptionGOPopup.LOC_COULD_NOT_REWARD));
	}
}
