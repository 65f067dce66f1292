using UnityEngine;
using Xunit;

public class SpecialEventTests : StandInTest
{
	[Fact]
	public void SpecialEventsManagerLoadsTheShippedEventsAtTheStart()
	{
		SpecialEventsManager manager = SpecialEventsManager.Instance;

		StandInLoop.RunFrames(1);

		GameManager game = Object.FindObjectOfType<GameManager>();
		Assert.Contains(game.LoadAnswers, a => a.message == "SpecialEventsManager: special_events" && a.loadComplete && a.loadSuccess);
		Assert.True(SpecialEventsData.Instance.IsEventActive("endless_dash"));
		Assert.False(SpecialEventsData.Instance.IsEventActive("spring_dash"));
	}
}
