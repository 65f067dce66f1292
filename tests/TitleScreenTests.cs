using UnityEngine;
using Xunit;

public class TitleScreenTests : StandInTest
{
	[Fact]
	public void TheTitleScreensSettingsShopAndPlayButtonsOpenWhatTheirHandlersName()
	{
		StartGame();
		F_StateManager states = ((GameObject)Object.Instantiate(Resources.Load("SPD_StateManager"))).GetComponent<F_StateManager>();
		states.UIConstantsExceptions = new[] { (GameObject)Resources.Load("TitleScreen"), (GameObject)Resources.Load("WorldDrumScreen") };
		states.SwitchScreen("TitleScreen");
		StandInLoop.RunFrames(2);
		TitleScreen title = (TitleScreen)states.StateList["TitleScreen"];

		title.transform.Find("settingsButton").GetComponent<F_Button>().Click();
		Assert.NotNull(Object.FindObjectOfType<SettingsGOPopup>());

		title.transform.Find("shopButton").GetComponent<F_Button>().Click();
		Assert.NotNull(Object.FindObjectOfType<ShopMenuScreen>());
		Assert.True(title.transform.Find("shopSelectedState").gameObject.activeSelf);
		// Leaving the shop for its coins hands the shop button back.
		Object.FindObjectOfType<ShopMenuScreen>().GoToCurrencySection(new EventParamsInfo(ShopMenuScreen.CurrencySection.Coins));
		Assert.False(title.transform.Find("shopSelectedState").gameObject.activeSelf);

		// Play leaves the title screen for the world drum.
		title.transform.Find("playButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(2);
		Assert.IsType<WorldDrumScreen>(Assert.Single(states.StateList).Value);
		Assert.True(title == null);
	}
}
