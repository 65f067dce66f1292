using UnityEngine;
using Xunit;

public class PopupTests : StandInTest
{
	[Fact]
	public void GuiManagerOpensAPopUpAndClosesIt()
	{
		PopUpGOAbstract popup = GuiManager.InitializeAndOpenPopUp(typeof(PopUpGO_RateUs), false, false);
		StandInLoop.RunFrame();

		Assert.IsType<PopUpGO_RateUs>(popup);
		Assert.True(popup.gameObject.activeInHierarchy);
		Assert.True(popup.IsProcessingResult);

		// The manager closes the newest window it keeps: this one.
		GuiManager.ClosePopUp(new string[] { ExitButtonResult.OK.ToString() });
		StandInLoop.RunFrame();

		Assert.True(popup.gameObject == null);
		Assert.False(popup.IsProcessingResult);
	}
}
