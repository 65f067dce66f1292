using System.Reflection;
using UnityEngine;
using Xunit;

public class MissionTests : StandInTest
{
	/// <summary>
	/// A player's start on this test's empty save: PersistentDataManager loads once a process, so
	/// its isLoaded flag is cleared first (by reflection, as SaveTests does), then GameManager
	/// starts every loader and, a frame later, the mission managers open their missions.
	/// </summary>
	internal static void StartGame()
	{
		typeof(PersistentDataManager).GetField("isLoaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		new GameObject("GameManager").AddComponent<GameManager>();
		Assert.True(StandInLoop.RunUntil(() => GameManager.Instance.IsLoaded, 100));
		StandInLoop.RunFrame();
	}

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
		typeof(PersistentDataManager).GetField("isLoaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		PersistentDataManager.Load();
		GeneralMissionManager.Instance.ClearActiveMissionSets();
		GeneralMissionManager.Instance.GenerateMissions();
		F_EventManager.SendEvent(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY);
		Assert.True(GeneralMissionManager.CurrentChallengeSetMissions.Find(m => m.missionData.missionId == "collect_coins_10").complete);
		Assert.Equal(coins + 50, PlayerInfo.Instance.coinBalance);
	}
}
