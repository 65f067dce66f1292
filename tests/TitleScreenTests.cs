using UnityEngine;
using Xunit;

public class TitleScreenTests : StandInTest
{
	[Fact]
	public void TheTitleScreensShopAndPlayButtonsOpenWhatTheirHandlersName()
	{
		StartGame();
		F_StateManager states = ((GameObject)Object.Instantiate(Resources.Load("SPD_StateManager"))).GetComponent<F_StateManager>();
		// The title screen preloaded under its holder, with the buttons under its decorators and the
		// play label that its prefab holds and a placeholder lacks.
		GameObject preloaded = (GameObject)Object.Instantiate(Resources.Load("TitleScreen"), states.preloadedScreenHolder.transform);
		preloaded.name = "TitleScreen";
		foreach (string button in new[] { "playButton", "storyButton", "shopButton", "profileButton", "dailyFacebookButton" })
			preloaded.transform.Find(button).gameObject.AddComponent<F_Button>();
		new GameObject("playLabel").AddComponent<LocalizableTextMeshPlus>().transform.parent = preloaded.transform.Find("playButton");
		states.UIConstantsExceptions = new[] { preloaded, (GameObject)Resources.Load("WorldDrumScreen") };
		states.SwitchScreen("TitleScreen");
		StandInLoop.RunFrames(2);
		TitleScreen title = (TitleScreen)states.StateList["TitleScreen"];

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
