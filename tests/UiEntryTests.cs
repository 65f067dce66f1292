using UnityEngine;
using Xunit;

public class UiEntryTests : StandInTest
{
	[Fact]
	public void CreatePopUpOpensTheNamedWindowAndHandsItsAnswerToTheCaller()
	{
		string[] answer = null;
		PopUpAbstract popup = Utils.CreatePopUp("PopUpGO_RateUs", "ui_connection_error", parameters => answer = parameters);
		StandInLoop.RunFrame();

		Assert.IsType<PopUpGO_RateUs>(popup);
		Assert.True(popup.gameObject.activeInHierarchy);

		// Closing the newest window hands its answer to the caller and destroys it.
		GuiManager.ClosePopUp(new string[] { ExitButtonResult.OK.ToString() });
		StandInLoop.RunFrame();

		Assert.Equal(new string[] { "OK" }, answer);
		Assert.True(popup.gameObject == null);
	}
}
