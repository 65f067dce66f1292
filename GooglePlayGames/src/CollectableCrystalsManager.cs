/// <summary>
/// Hands out the crystals that come as rewards, such as an achievement's bag of crystals.
/// </summary>
public class CollectableCrystalsManager : SingletonManager<CollectableCrystalsManager>
{
	/// <summary>
	/// Gives the claimed achievement's reward through AchievementManager.
	/// </summary>
	public void ClaimBagOfAchievementsCrystals(string achievementId)
	{
		AchievementManager.Instance.GiveReward(achievementId);
	}
}
