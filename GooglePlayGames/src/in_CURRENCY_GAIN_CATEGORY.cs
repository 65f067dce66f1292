/// <summary>
/// What tracked currency was gained for.
/// </summary>
public enum in_CURRENCY_GAIN_CATEGORY
{
	login_reward_coin,
	login_reward_crystal
}
