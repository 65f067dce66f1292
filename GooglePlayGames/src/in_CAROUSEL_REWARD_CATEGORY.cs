/// <summary>
/// What a tracked carousel (mystery box) reward was given for.
/// </summary>
public enum in_CAROUSEL_REWARD_CATEGORY
{
	login_reward_mystery
}
