/// <summary>
/// Grants what the player earns beside a purchase. No costume carries unlock rewards in this
/// build's data, so unlocking one earns nothing more.
/// </summary>
public class EarnManager
{
	public void GrantCostumeUnlockRewards(string characterKey, string costume)
	{
	}
}
