/*
 * Opens the glider popup from the title screen's button, checks that the glider now flown shows as
 * selected, then selects it and checks that the upgrade bar's progress text reads level 0.
 */
using UnityEngine;
using Xunit;

public class GliderSelectTests : StandInTest
{
	[Fact]
	public void TheTitleScreensGliderButtonOpensTheGlidersAndSelectingOneShowsItsUpgradeLevel()
	{
		StartGame();
		StandInLoop.RunFrames(2);
		F_StateManager.self.StateList["TitleScreen"].transform.Find("gliderSelectButton/glidersButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(2);
		GliderSelectGOPopup popup = Object.FindObjectOfType<GliderSelectGOPopup>();
		// The glider flown now shows as selected.
		Assert.True(popup.transform.Find("selectedRoot").gameObject.activeSelf);

		popup.transform.Find("selectButton").GetComponent<F_Button>().Click();

		Assert.Equal("Glider level 0", popup.transform.Find("characterUpgradeBar/progressText").GetComponent<TextMeshPlus>().text);
	}
}
