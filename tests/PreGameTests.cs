using UnityEngine;
using Xunit;

public class PreGameTests : StandInTest
{
	private static bool Shown(PreGameGOPopup popup, string part)
	{
		return popup.transform.Find(part).gameObject.activeSelf;
	}

	[Fact]
	public void ThePopupShowsTheTeamsRiderTheChallengesRewardsAndIconAndItsCloseButtonClosesIt()
	{
		PreGameGOPopup popup = OpenFirstNode();

		Assert.True(Shown(popup, "recommendedContainer"));
		Assert.Equal("Ryakk", popup.transform.Find("recommendedName").GetComponent<LocalizableTextMeshPlus>().text);
		// Two missions in the node's challenge set: two of the three reward slots show.
		Assert.True(Shown(popup, "challengeReward1") && Shown(popup, "challengeReward2"));
		Assert.False(Shown(popup, "challengeReward3"));
		Assert.True(Shown(popup, "buyButtonArt"));
		Assert.NotNull(popup.transform.Find("challengeIcon").GetComponent<tk2dSpriteFromTexture>());

		// A player who doesn't want to race leaves through the close button.
		popup.transform.Find(DashConstants.CLOSE_BUTTON).GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(2);
		Assert.True(popup == null);
		Assert.Equal(0, GuiManager.Instance.PopUpBeingShownCount);
	}

	[Fact]
	public void BuyingTheRiderIsRefusedWithoutTheCoinsThenSpendsThemAndTheRiderIsSelected()
	{
		PreGameGOPopup popup = OpenFirstNode();
		F_Button buy = popup.transform.Find("buyButtonArt").GetComponent<F_Button>();
		DashApplication.SetCoins(2000);

		// The rider costs 2500 coins: the player is sent to the shop, and keeps the coins.
		buy.Click();
		Assert.NotNull(Object.FindObjectOfType<ShopMenuScreen>());
		Assert.Equal(2000, DashApplication.GetCoins());
		Assert.False(PlayerInfo.Instance.HasRider("1"));

		DashApplication.SetCoins(3000);
		buy.Click();
		Assert.Equal(500, DashApplication.GetCoins());
		Assert.True(PlayerInfo.Instance.HasRider("1"));
		Assert.True(Shown(popup, "selectButtonArt"));

		popup.transform.Find("selectButtonArt").GetComponent<F_Button>().Click();
		Assert.Equal("Ryakk", PlayerInfo.Instance.CurrentRiderId);
		Assert.True(Shown(popup, "selectedButtonArt"));
	}

	[Fact]
	public void PlayStartsTheRaceOfTheNodeAndKeepsItAsTheLastPlayed()
	{
		PreGameGOPopup popup = OpenFirstNode();

		popup.transform.Find("playButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrame();
		Assert.True(popup == null);
		Assert.NotNull(GameManager.Instance.mPlayer);
		// A race that completes the node's set credits it (MissionTests).
		Assert.Equal("Story_1_1", PersistentDataManager.settings.lastPlayedNode);
	}
}
