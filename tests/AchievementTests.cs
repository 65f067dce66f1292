using UnityEngine;
using Xunit;

public class AchievementTests : StandInTest
{
	[Fact]
	public void TheBossBeatenInARaceShowsItsAchievementClaimableInThePopupWhoseClaimPaysOnce()
	{
		RaceFromThePreGamePopup();
		FinishRace();
		Restart();
		StandInLoop.RunFrames(2);
		int crystals = PlayerInfo.Instance.lifeCrystalBalance;

		// The title screen's achievements button opens the popup, whose row for the boss waits to be claimed.
		F_StateManager.self.StateList["TitleScreen"].transform.Find("achievementButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(2);
		AchievementsGOPopup popup = Object.FindObjectOfType<AchievementsGOPopup>();
		Transform row = popup.GetComponentInChildren<AchievementStateSelector>().transform;
		Transform claimable = row.Find("claimableState");
		Assert.True(claimable.gameObject.activeSelf);
		Assert.Equal("Boss beaten", claimable.Find("title").GetComponent<TextMeshPlus>().text);
		Assert.True(popup.transform.Find("badgeHolder").gameObject.activeSelf);

		// A claim pays 2 crystals once, counts the badge down and turns the row to its completed view.
		F_Button claim = claimable.Find("claimButton").GetComponent<F_Button>();
		claim.Click();
		claim.Click();
		Assert.Equal(crystals + 2, PlayerInfo.Instance.lifeCrystalBalance);
		Assert.False(popup.transform.Find("badgeHolder").gameObject.activeSelf);
		Assert.True(StandInLoop.RunUntil(() => row.Find("completedState").gameObject.activeSelf, 100));
		Assert.False(claimable.gameObject.activeSelf);
	}
}
