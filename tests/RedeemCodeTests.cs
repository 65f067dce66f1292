using UnityEngine;
using Xunit;

public class RedeemCodeTests : StandInTest
{
	[Fact]
	public void ACodeOfTheWrongLengthIsRefusedAndThePopupStaysForAnotherTry()
	{
		StartGame();
		// The redeem row of the shop the title screen opens opens one popup; the code is typed and
		// the keyboard closed.
		F_StateManager.self.StateList["TitleScreen"].transform.Find("shopButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(30);
		F_Button row = Object.FindObjectOfType<ShopMenuScreen>().transform.Find("redeemPurchasable").GetComponentInChildren<F_Button>();
		// The row is labelled with its store item's text, not its id.
		Assert.Equal("Starter bundle", row.GetComponentInChildren<tk2dTextMesh>().text);
		row.Click();
		CodeRedemptionGOPopup popup = Assert.Single(Object.FindObjectsOfType<CodeRedemptionGOPopup>());
		int shown = GuiManager.Instance.PopUpBeingShownCount;
		popup.RedemptionCode = "ABC123";
		popup.transform.Find("setFocusButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(1);

		PopUpGO_SimpleOk refusal = Object.FindObjectOfType<PopUpGO_SimpleOk>();
		Assert.Equal("Something went wrong. Please check the code and try again.", refusal.screenText.text);
		Assert.Equal(shown + 1, GuiManager.Instance.PopUpBeingShownCount);

		// Eight characters make a code of the right length: it is not refused for its length, and with
		// no code in the catalogue to match it, the player is told it could not be rewarded.
		popup.RedemptionCode = "ABCD1234";
		popup.transform.Find("setFocusButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(1);
		Assert.Contains(Object.FindObjectsOfType<PopUpGO_SimpleOk>(), ok => ok.screenText.text == TextMeshPlus.StaticLookupTerm(CodeRedemptionGOPopup.LOC_COULD_NOT_REWARD));
	}
}
