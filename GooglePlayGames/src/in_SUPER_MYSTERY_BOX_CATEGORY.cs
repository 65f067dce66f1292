/// <summary>
/// What a tracked super mystery box was given for.
/// </summary>
public enum in_SUPER_MYSTERY_BOX_CATEGORY
{
	login_reward_super
}
