using System.Collections.Generic;

/// <summary>
/// The player's stats by name, as PersistentDataManager registers them.
/// </summary>
public class PlayerStats
{
	private readonly Dictionary<string, AnalyticsStats> stats;

	public PlayerStats(Dictionary<string, AnalyticsStats> stats)
	{
		this.stats = stats;
	}

	/// <summary>
	/// The stat's value; 0 for a stat never registered.
	/// </summary>
	public float GetStat(string statName)
	{
		AnalyticsStats stat;
		return stats.TryGetValue(statName, out stat) ? stat.value : 0f;
	}
}
