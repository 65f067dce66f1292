using UnityEngine;
using Xunit;

public class SaveTests : StandInTest
{
	[Fact]
	public void ProgressSurvivesARestart()
	{
		StartGame();
		// Four coins of the shipped mission's ten, a life lost, energy spent and the daily race won.
		for (int i = 0; i < 4; i++)
			F_EventManager.SendEvent(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY);
		CharacterLifeManager.Instance.ConsumeLife();
		EnergyManager.Instance.GiveEnergy(-1);
		EventManager.Instance.PostEvent(GameManager.RACE_START);
		EventManager.Instance.PostEvent(HighScore_FinishLine.FINISH_LINE_EVENT);
		int energy = EnergyManager.Instance.CurrentEnergy;
		Assert.Equal(1, PlayerInfo.Instance.completedDailyRaces);

		Restart();

		Assert.Equal(4f, PlayerInfo.Instance.PlayerStats.GetStat("coins_collected"));
		F_EventManager.SendEvent(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY);
		Assert.Equal(0.5f, GeneralMissionManager.CurrentChallengeSetMissions.Find(m => m.missionData.missionId == "collect_coins_10").completion);
		Assert.Equal(1, PlayerInfo.Instance.lostLives);
		Assert.Equal(energy, EnergyManager.Instance.CurrentEnergy);
		Assert.Equal(1, PlayerInfo.Instance.completedDailyRaces);
	}

	[Fact]
	public void AnOlderSaveWithoutAnAbilityLoadsAndGrantsIt()
	{
		PlayerPrefs.SetString("player", "{\"ownedAbilities\":{}}");
		StartGame();
		Assert.Equal(PersistentDataManager.TRUE, PlayerInfo.Instance.ownedAbilities[ClassAbilityData.BOOST]);
	}
}
