using UnityEngine;
using Xunit;

public class TitleScreenTests : StandInTest
{
	[Fact]
	public void TheTitleScreensSettingsShopAndPlayButtonsOpenWhatTheirHandlersName()
	{
		StartGame();
		// The prefabs with the parts that they hold and a placeholder lacks: the buttons on the
		// title screen's decorators and its play label, and the adapters under the settings
		// window's buttons.
		GameObject titlePrefab = (GameObject)Resources.Load("TitleScreen");
		foreach (string button in new[] { "playButton", "storyButton", "shopButton", "profileButton", "dailyFacebookButton" })
			titlePrefab.transform.Find(button).gameObject.AddComponent<F_Button>();
		new GameObject("playLabel").AddComponent<LocalizableTextMeshPlus>().transform.parent = titlePrefab.transform.Find("playButton");
		foreach (F_Button button in Resources.Load<SettingsGOPopup>("UI/SettingsGOPopup").GetComponentsInChildren<F_Button>(true))
			button.gameObject.AddComponent<F_ButtonAdapter>();
		F_StateManager states = ((GameObject)Object.Instantiate(Resources.Load("SPD_StateManager"))).GetComponent<F_StateManager>();
		states.UIConstantsExceptions = new[] { titlePrefab, (GameObject)Resources.Load("WorldDrumScreen") };
		states.SwitchScreen("TitleScreen");
		StandInLoop.RunFrames(2);
		TitleScreen title = (TitleScreen)states.StateList["TitleScreen"];

		title.transform.Find("settingsButton").GetComponent<F_Button>().Click();
		Assert.NotNull(Object.FindObjectOfType<SettingsGOPopup>());
		GuiManager.CloseAllPopups();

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
