using UnityEngine;
using Xunit;

public class MissionTests : StandInTest
{
	[Fact]
	public void CoinsCollectedInARaceCompleteAMissionThatPaysItsRewardOnce()
	{
		StartGame();
		MissionManager<GeneralMissionManager>.MissionProgress mission = GeneralMissionManager.CurrentChallengeSetMissions.Find(m => m.missionData.missionId == "collect_coins_10");
		int coins = PlayerInfo.Instance.coinBalance;

		// Four coins of the shipped mission's ten: the stat and the mission's row move on.
		for (int i = 0; i < 4; i++)
			F_EventManager.SendEvent(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY);
		VisualChallenge row = ((GameObject)Object.Instantiate(Resources.Load("VisualChallenge"))).GetComponent<VisualChallenge>();
		row.SetState(mission);
		Assert.Equal(4f, PlayerInfo.Instance.PlayerStats.GetStat("coins_collected"));
		Assert.Equal("40%", row.transform.Find("progress").GetComponent<tk2dTextMesh>().text);
		Assert.False(mission.complete);

		// At ten the mission completes and pays its 50 coins; more coins pay nothing more.
		for (int i = 0; i < 8; i++)
			F_EventManager.SendEvent(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY);
		Assert.True(mission.complete);
		Assert.Equal(coins + 50, PlayerInfo.Instance.coinBalance);

		// The payment is saved: the set opened again from the save starts the mission complete,
		// and it pays nothing more.
		ForgetSave();
		PersistentDataManager.Load();
		GeneralMissionManager.Instance.ClearActiveMissionSets();
		GeneralMissionManager.Instance.GenerateMissions();
		F_EventManager.SendEvent(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY);
		Assert.True(GeneralMissionManager.CurrentChallengeSetMissions.Find(m => m.missionData.missionId == "collect_coins_10").complete);
		Assert.Equal(coins + 50, PlayerInfo.Instance.coinBalance);
	}

	[Fact]
	public void TheSetsLastMissionDoneOpensTheSetsRewardWindowWhoseAdvancePaysIt()
	{
		StartGame();
		for (int i = 0; i < 10; i++)
			F_EventManager.SendEvent(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY);
		for (int i = 0; i < 5; i++)
			F_Event.DispatchEvent(ThrowableObstacle.JUMPED_OBSTACLE, new EventParamsInfo());
		for (int i = 0; i < 3; i++)
			F_Event.DispatchEvent(Obstacle.NEARMISS_EVENT, new EventParamsInfo());
		StandInLoop.RunFrame();

		// The shipped first set pays 250 coins and a mystery box once its window is left.
		ChallengeSetRewardGOPopup window = Object.FindObjectOfType<ChallengeSetRewardGOPopup>();
		Assert.Equal("+250", window.transform.Find("coinRewardText").GetComponent<TextMeshPlus>().text);
		int coins = PlayerInfo.Instance.coinBalance;
		StandInLoop.RunFrames(3);
		window.transform.Find("advanceButtonContainer").GetComponentInChildren<F_Button>().Click();
		StandInLoop.RunFrame();
		Assert.Equal(coins + 250, PlayerInfo.Instance.coinBalance);
		Assert.Contains("set_1", PlayerInfo.Instance.completedMissionSets);
	}
}
