/// <summary>
/// What an arena challenge gives: the type (one of Mission's REWARD_ names) and its value, a
/// count or the id of the rider, glider or ability given.
/// </summary>
public class ChallengeReward
{
	public string RewardType;
	public string RewardValue;
}
