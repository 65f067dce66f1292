using UnityEngine;
using Xunit;

public class MissionTests : StandInTest
{
	private static float Stat(string stat)
	{
		return PlayerInfo.Instance.PlayerStats.GetStat(stat);
	}

	[Fact]
	public void CoinsCollectedInARaceCompleteAMissionThatPaysItsRewardOnce()
	{
		RaceFromThePreGamePopup();
		MissionManager<GeneralMissionManager>.MissionProgress mission = GeneralMissionManager.CurrentChallengeSetMissions.Find(m => m.missionData.missionId == "collect_coins_10");
		int coins = PlayerInfo.Instance.coinBalance;

		// Four coins of the shipped mission's ten: the stat and the mission's row move on.
		Assert.True(StandInLoop.RunUntil(() => Stat("coins_collected") >= 4f, 300));
		VisualChallenge row = ((GameObject)Object.Instantiate(Resources.Load("VisualChallenge"))).GetComponent<VisualChallenge>();
		row.SetState(mission);
		Assert.Equal(4f, Stat("coins_collected"));
		Assert.Equal("40%", row.transform.Find("progress").GetComponent<tk2dTextMesh>().text);
		Assert.False(mission.complete);

		// Kept through a restart, the progress reads the same before any new coin, in the next race too.
		Restart();
		mission = GeneralMissionManager.CurrentChallengeSetMissions.Find(m => m.missionData.missionId == "collect_coins_10");
		Assert.Equal(0.4f, mission.completion, 3);
		OpenFirstNode(false).transform.Find("playButton").GetComponent<F_Button>().Click();

		// At ten the mission completes and pays its 50 coins; the race's next coins pay nothing more.
		Assert.True(StandInLoop.RunUntil(() => mission.complete, 300));
		Assert.Equal(coins + 50, PlayerInfo.Instance.coinBalance);
		Assert.True(StandInLoop.RunUntil(() => Stat("coins_collected") >= 12f, 300));
		Assert.Equal(coins + 50, PlayerInfo.Instance.coinBalance);

		// The payment is saved: after a restart the set starts the mission complete.
		Restart();
		Assert.True(GeneralMissionManager.CurrentChallengeSetMissions.Find(m => m.missionData.missionId == "collect_coins_10").complete);
		Assert.Equal(coins + 50, PlayerInfo.Instance.coinBalance);
	}

	[Fact]
	public void ARaceThatDoesTheSetsMissionsCreditsItsNodeAndItsEndOpensTheSetsRewardWindowWhoseAdvancePaysIt()
	{
		// The race's coins, its five jumpable obstacles jumped and the hurdles' three edges passed close.
		RaceFromThePreGamePopup();
		PopupGoContinue2 popup = null;
		Assert.True(RideJumping(() => (popup = Object.FindObjectOfType<PopupGoContinue2>()) != null, 900));
		popup.transform.Find("watchAdButton").GetComponent<F_Button>().Click();
		ChallengeSetRewardGOPopup window = null;
		Assert.True(RideJumping(() => (window = Object.FindObjectOfType<ChallengeSetRewardGOPopup>()) != null, 1500));
		Assert.Equal(5f, Stat("obstacles_jumped"));
		Assert.Equal(3f, Stat("near_misses"));
		// The node the race was started from is credited.
		Assert.Contains("Story_1_1", PlayerInfo.Instance.completedMapNodes);

		// The shipped first set pays 250 coins and a mystery box once its window is left.
		Assert.Equal("+250", window.transform.Find("coinRewardText").GetComponent<TextMeshPlus>().text);
		int coins = PlayerInfo.Instance.coinBalance;
		StandInLoop.RunFrames(3);
		// The next set's mission opens with its stat (three races won) at its target: it completes and pays 100.
		PersistentDataManager.SetStat("races_won", 3f);
		window.transform.Find("advanceButtonContainer").GetComponentInChildren<F_Button>().Click();
		StandInLoop.RunFrame();
		Assert.Equal(coins + 250 + 100, PlayerInfo.Instance.coinBalance);
		Assert.Contains("set_1", PlayerInfo.Instance.completedMissionSets);
		Assert.True(GeneralMissionManager.CurrentChallengeSetMissions.Find(m => m.missionData.missionId == "win_races_3").complete);
	}
}
