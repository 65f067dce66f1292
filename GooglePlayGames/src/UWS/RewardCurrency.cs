namespace UWS
{
	/// <summary>
	/// What an item bought by script is paid with: UBI, the reward currency, which costs the player
	/// nothing.
	/// </summary>
	public enum RewardCurrency
	{
		UBI
	}
}
