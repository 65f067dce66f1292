using System;
using UnityEngine;
using Xunit;

public class SpecialEventTests : StandInTest
{
	[Fact]
	public void TheEventsPopupShowsTheRunningEventItsPrizesAndRankAndItsStartStartsARaceThatTakesThePopups()
	{
		StartGame();
		object started = null;
		F_Event.RegisterEventListener(EventId.RaceStart.ToString(), delegate(EventParamsInfo epi) { started = epi.value; });
		bool levelStarted = false;
		EventManager.AddEventListener(F_Event.LEVEL_START, epi => levelStarted = true);

		// Of the shipped events only endless_dash runs: the popup shows it, its days left, its two
		// prize tiers by rank and its leaderboard.
		F_PanelManager.Instance.OpenPopup(new SpecialEventsPopup());
		SpecialEventsGOPopup popup = UnityEngine.Object.FindObjectOfType<SpecialEventsGOPopup>();
		SpecialEventData running = SpecialEventsData.Instance.GetEventData("endless_dash");
		int daysLeft = (int)(running.eventEndTimeUTC - DateTime.UtcNow).TotalDays;
		Assert.StartsWith(daysLeft + "d ", popup.transform.Find("info/widgetTimeLeftForEvent").GetComponent<LocalizableTextMeshPlus>().text);
		Assert.Equal("1", popup.transform.Find("prize0/rankNumberText").GetComponent<LocalizableTextMeshPlus>().text);
		Assert.Equal("2-10", popup.transform.Find("prize1/rankNumberText").GetComponent<LocalizableTextMeshPlus>().text);
		Assert.Equal("Endless Dash leaderboard", popup.transform.Find("leaderboard/rankTitleText").GetComponent<LocalizableTextMeshPlus>().text);

		// Its leaderboard button opens the leaderboards, waiting for their answer.
		popup.transform.Find("leaderboard/LeaderboardsPopupButton").GetComponent<F_Button>().Click();
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<PopUpGO_Leaderboards>());

		// The race it starts takes the menus' popups with it.
		popup.StartEvent.Click();
		StandInLoop.RunFrames(2);
		Assert.Equal(GameConstants.Level_Speed.NORMAL, started);
		Assert.True(levelStarted);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<PopUpGOAbstract>());
	}

	[Fact]
	public void ARankRewardIsGrantedOnceClaimed()
	{
		StartGame();
		int coins = DashApplication.GetCoins();

		// First place in endless_dash is the gold tier: 1000 coins.
		LeaderboardRewardEntry entry = ListReward("endless_dash", 1);
		F_Button claim = entry.transform.Find("ClaimButton").GetComponent<F_Button>();
		Assert.True(claim.gameObject.activeSelf);
		claim.Click();
		EventRewardGOPopUp popup = UnityEngine.Object.FindObjectOfType<EventRewardGOPopUp>();
		popup.transform.Find("claimButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrame();
		Assert.Equal(coins + 1000, DashApplication.GetCoins());
		Assert.True(popup == null);

		// A second claim, or the entry listed again, gives nothing more.
		claim.Click();
		Assert.Null(UnityEngine.Object.FindObjectOfType<EventRewardGOPopUp>());
		Assert.False(ListReward("endless_dash", 1).transform.Find("ClaimButton").gameObject.activeSelf);
		Assert.Equal(coins + 1000, DashApplication.GetCoins());
	}

	private static LeaderboardRewardEntry ListReward(string eventId, int rank)
	{
		LeaderboardRewardEntry entry = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("LeaderboardRewardEntry"))).GetComponent<LeaderboardRewardEntry>();
		entry.eventId = eventId;
		entry.rank = rank;
		entry.GetRewards();
		return entry;
	}
}
