using System.Collections.Generic;

/// <summary>
/// A count kept for each of the player's accounts.
/// </summary>
public class AccountCounter
{
	private readonly Dictionary<int, int> counts = new Dictionary<int, int>();

	public void Increment(int account)
	{
		int count;
		counts.TryGetValue(account, out count);
		counts[account] = count + 1;
	}
}
