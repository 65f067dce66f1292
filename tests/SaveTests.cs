/*
 * Checks that a save survives Restart: a lost life, spent energy, the daily race count, the coin
 * stat and jump-mission progress all read the same afterwards. It also checks that an older save
 * stored in PlayerPrefs, lacking an ability, still loads.
 */
using UnityEngine;
using Xunit;

public class SaveTests : StandInTest
{
	[Fact]
	public void ProgressSurvivesARestart()
	{
		// A life lost, energy spent, and a race won with one of the shipped mission's five jumps.
		PreGameGOPopup popup = OpenFirstNode();
		CharacterLifeManager.Instance.ConsumeLife();
		EnergyManager.Instance.GiveEnergy(-1);
		// The energy is read after the spend, so the check after the restart compares against the
		// spent value.
		int energy = EnergyManager.Instance.CurrentEnergy;
		popup.transform.Find("playButton").GetComponent<F_Button>().Click();
		Assert.True(RideJumping(() => PlayerInfo.Instance.PlayerStats.GetStat("obstacles_jumped") == 1f, 400));
		FinishRace();
		float coins = PlayerInfo.Instance.PlayerStats.GetStat("coins_collected");
		Assert.Equal(1, PlayerInfo.Instance.completedDailyRaces);

		Restart();

		Assert.Equal(coins, PlayerInfo.Instance.PlayerStats.GetStat("coins_collected"));
		Assert.Equal(1, PlayerInfo.Instance.lostLives);
		Assert.Equal(energy, EnergyManager.Instance.CurrentEnergy);
		Assert.Equal(1, PlayerInfo.Instance.completedDailyRaces);

		// The next race's first jump is the mission's second.
		OpenFirstNode(false).transform.Find("playButton").GetComponent<F_Button>().Click();
		Assert.True(RideJumping(() => PlayerInfo.Instance.PlayerStats.GetStat("obstacles_jumped") == 2f, 400));
		// Two jumps of the mission's five give a completion of 2 / 5 = 0.4.
		Assert.Equal(0.4f, GeneralMissionManager.CurrentChallengeSetMissions.Find(m => m.missionData.missionId == "jump_obstacles_5").completion);
	}

	[Fact]
	public void AnOlderSaveWithoutAnAbilityLoadsAndGrantsIt()
	{
		// The save is written before StartGame so that loading reads this empty ability map; BOOST
		// must then come back as owned.
		PlayerPrefs.SetString("player", "{\"ownedAbilities\":{}}");
		StartGame();
		Assert.Equal(PersistentDataManager.TRUE, PlayerInfo.Instance.ownedAbilities[ClassAbilityData.BOOST]);
	}
}
