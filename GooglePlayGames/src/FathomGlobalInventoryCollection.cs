using System.Collections.Generic;

/// <summary>
/// The counts of the player's global inventory: game tokens and mystery boxes.
/// </summary>
public class FathomGlobalInventoryCollection
{
	public enum Feature
	{
		AbilityMoonshot
	}

	public enum Stat
	{
		GameToken,
		MysteryBox
	}

	private static readonly FathomGlobalInventoryCollection instance = new FathomGlobalInventoryCollection();

	private readonly Dictionary<Stat, int> stats = new Dictionary<Stat, int>();

	public static FathomGlobalInventoryCollection Instance
	{
		get { return instance; }
	}

	public void AddToStat(Stat stat, int amount)
	{
		int count;
		stats.TryGetValue(stat, out count);
		stats[stat] = count + amount;
	}
}
