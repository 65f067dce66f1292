/*
 * Drives the title screen through its buttons. OpenTitle starts the game and returns the
 * registered title panel. Tap clicks a named child button and runs two frames so that the
 * resulting screen or popup exists. The tests check that play replaces the title with the world
 * map, that each side button opens its popup, and that the shop and profile buttons toggle their
 * selected states. They also check that the daily buttons grant nothing without a signed-in user
 * or a ready ad.
 */
using UnityEngine;
using Xunit;

public class TitleScreenTests : StandInTest
{
	private static TitleScreen OpenTitle()
	{
		StartGame();
		// Two frames after loading let the state manager show the title; the cast throws if that
		// key holds another panel type.
		StandInLoop.RunFrames(2);
		return (TitleScreen)F_StateManager.self.StateList["TitleScreen"];
	}

	private static void Tap(Component screen, string button)
	{
		screen.transform.Find(button).GetComponent<F_Button>().Click();
		// The frames let a click whose screen or popup appears on a later frame finish before
		// anything is asserted.
		StandInLoop.RunFrames(2);
	}

	[Fact]
	public void TheStartOpensTheTitleScreenAndPlayLeavesItForTheWorldMap()
	{
		TitleScreen title = OpenTitle();

		Tap(title, "playButton");
		Assert.IsType<WorldDrumScreen>(Assert.Single(F_StateManager.self.StateList).Value);
		// The title is destroyed by the switch, so it compares equal to null under Unity's object
		// equality.
		Assert.True(title == null);
	}

	[Fact]
	public void TheTitleScreensButtonsOpenTheirPopups()
	{
		TitleScreen title = OpenTitle();

		Tap(title, "settingsButton");
		Assert.NotNull(Object.FindObjectOfType<SettingsGOPopup>());
		Tap(title, "infoButton");
		Assert.NotNull(Object.FindObjectOfType<PopUp_Information>());
		Tap(title, "achievementButton");
		Assert.NotNull(Object.FindObjectOfType<AchievementsGOPopup>());
		// toons.tv needs the network, which is not there.
		Tap(title, "toonsTvButton");
		Assert.NotNull(Object.FindObjectOfType<NetworkErrorPopUp>());
	}

	[Fact]
	public void TheShopAndProfileButtonsShowTheirSelectedStateUntilLeft()
	{
		TitleScreen title = OpenTitle();

		Tap(title, "shopButton");
		ShopMenuScreen shop = Object.FindObjectOfType<ShopMenuScreen>();
		Assert.True(title.transform.Find("shopSelectedState").gameObject.activeSelf);
		// Closing the shop must also turn off the title's shop highlight.
		Tap(shop, DashConstants.CLOSE_BUTTON);
		Assert.True(shop == null);
		Assert.False(title.transform.Find("shopSelectedState").gameObject.activeSelf);

		// The profile dock opens on a tap and closes on the next.
		Tap(title, "profileButton");
		Assert.True(title.transform.Find("profileDockAnimator").gameObject.activeSelf);
		Tap(title, "profileButton");
		Assert.False(title.transform.Find("profileDockAnimator").gameObject.activeSelf);
	}

	[Fact]
	public void TheDailyFacebookAndVideoButtonsAreRefusedWithoutSignInOrAnAd()
	{
		TitleScreen title = OpenTitle();
		int crystals = DashApplication.GetLifeCrystals();

		// The tap leaves User null, since no sign-in happens without a network.
		Tap(title, "dailyFacebookButton");
		Assert.Null(FacebookManager.Instance.User);
		// No ad is ready, so the video button is off and shows the time to the next video.
		Tap(title, "dailyVideoButton");
		// No reward is pending and the crystal count is unchanged, so the tap granted nothing.
		Assert.False(AdManager.PendingReward);
		Assert.True(title.transform.Find("dailyButtonTimer").gameObject.activeSelf);
		Assert.Equal(crystals, DashApplication.GetLifeCrystals());
	}
}
