using System.Collections.Generic;

/// <summary>
/// What the next reward chest holds: coins, life crystals, the mystery boxes left after the first
/// one, and, by ability, the uses that did not fit the ability's slot.
/// </summary>
public class ChestRewardValues
{
	public static readonly ChestRewardValues instance = new ChestRewardValues();

	public int rewardableCoins;
	public int rewardableCrystals;
	public int leftoverMissionBoxes;

	private readonly Dictionary<string, int> bucket = new Dictionary<string, int>();

	public void AddRemainderToBucket(string abilityId, int uses)
	{
		int held;
		bucket.TryGetValue(abilityId, out held);
		bucket[abilityId] = held + uses;
	}
}
