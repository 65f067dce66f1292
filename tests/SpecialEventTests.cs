using System;
using UnityEngine;
using Xunit;

public class SpecialEventTests : StandInTest
{
	[Fact]
	public void SpecialEventsManagerLoadsTheShippedEventsAtTheStart()
	{
		StartGame();
		SpecialEventsManager manager = SpecialEventsManager.Instance;

		Assert.True(SpecialEventsData.Instance.IsEventActive("endless_dash"));
		Assert.False(SpecialEventsData.Instance.IsEventActive("spring_dash"));
		Assert.Equal("endless_dash", manager.SelectedEventID);
	}

	[Fact]
	public void TheRunningEventShowsItsTimeLeft()
	{
		StartGame();
		SpecialEventData running = SpecialEventsData.Instance.GetEventData(SpecialEventsManager.Instance.SelectedEventID);

		// The events popup sets its info widget up with the event; the widget is internal.
		GameObject widget = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("SpecialEventsInfoWidget"));
		Component info = widget.GetComponent("SpecialEventsInfoWidget");
		info.GetType().GetMethod("SetupSpecialEventsInfoWidget").Invoke(info, new object[] { running.eventNameKey, running.eventDescriptionKey, running.eventEndTimeUTC });
		StandInLoop.RunFrame();

		int daysLeft = (int)(running.eventEndTimeUTC - DateTime.UtcNow).TotalDays;
		Assert.StartsWith(daysLeft + "d ", widget.transform.Find("widgetTimeLeftForEvent").GetComponent<LocalizableTextMeshPlus>().text);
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
