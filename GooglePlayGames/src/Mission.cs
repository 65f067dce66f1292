/// <summary>
/// A challenge as the arena's server tracks it: its name and description, whether it is
/// completed, and when its reward is claimed; with the names of the reward types a challenge
/// gives (MissionData.ChallengesReward.RewardType).
/// </summary>
public class Mission
{
	public const string STATUS_COMPLETED = "completed";
	public const string CLAIM_POSTRACE = "postrace";

	public const string REWARD_TYPE_COINS = "coins";
	public const string REWARD_TYPE_CRYSTALS = "crystals";
	public const string REWARD_TYPE_RIDERS = "riders";
	public const string REWARD_TYPE_GLIDERS = "gliders";
	public const string REWARD_TYPE_REVIVE = "revive";
	public const string REWARD_TYPE_ABILITY = "ability";
	public const string REWARD_ABILITY = REWARD_TYPE_ABILITY;

	public string Name;
	public string MissionDescription;
	public string Status;
	public string ClaimStatus;
}
