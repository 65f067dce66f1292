using Xunit;

public class AchievementTests : StandInTest
{
	[Fact]
	public void ABossDefeatedEarnsAnAchievementWhoseClaimPaysOnce()
	{
		StartGame();
		int crystals = PlayerInfo.Instance.lifeCrystalBalance;
		string claimable = null;
		System.Action<EventParamsInfo> onClaimable = epi => claimable = (string)epi.value;
		F_EventManager.AddListener(AchievementManager.ACHIEVEMENT_CLAIMABLE, onClaimable);

		EventManager.Instance.PostEvent(BossAI.BOSS_DEAD);
		F_EventManager.RemoveListener(AchievementManager.ACHIEVEMENT_CLAIMABLE, onClaimable);

		// Earned, but paid only once claimed, and a second claim pays nothing.
		Assert.Equal("first_boss", claimable);
		Assert.Equal(crystals, PlayerInfo.Instance.lifeCrystalBalance);
		CollectableCrystalsManager.Instance.ClaimBagOfAchievementsCrystals("first_boss");
		CollectableCrystalsManager.Instance.ClaimBagOfAchievementsCrystals("first_boss");
		Assert.Equal(crystals + 2, PlayerInfo.Instance.lifeCrystalBalance);
		Assert.Contains("first_boss", PlayerInfo.Instance.completedAchievements);
		Assert.DoesNotContain("first_boss", PlayerInfo.Instance.claimableAchievements);
	}
}
