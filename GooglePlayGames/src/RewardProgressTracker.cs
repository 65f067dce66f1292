using System.Collections.Generic;

/// <summary>
/// The reward levels the player's experience climbs, and the score multiplier each level gives.
/// Level n is reached at 1000 × n × (n + 1) / 2 experience (1000 for level 1, 3000 for level 2),
/// up to MAX_LEVEL; the multiplier of level n is n + 1.
/// </summary>
public static class RewardProgressTracker
{
	private const int MAX_LEVEL = 22;
	private const int EXPERIENCE_STEP = 1000;

	public const int EXPERIENCE_FOR_MAX_MULTS = EXPERIENCE_STEP * MAX_LEVEL * (MAX_LEVEL + 1) / 2;

	/// <summary>
	/// The multiplier of each level, with one entry past the highest level.
	/// </summary>
	public static readonly List<int> STATIC_MULTIPLIER_AT_LEVEL = CreateMultipliers();

	/// <summary>
	/// The experience the reward bar showed last; the bar animates from it to VisualExperience.
	/// </summary>
	public static int PreviousExperience;

	public static List<int> MultiplierAtLevel
	{
		get { return STATIC_MULTIPLIER_AT_LEVEL; }
	}

	/// <summary>
	/// The player's experience, as the reward bar shows it.
	/// </summary>
	public static int VisualExperience
	{
		get { return PlayerInfo.Instance.playerExp; }
	}

	public static int ExperienceNeededForLevel(int level)
	{
		return EXPERIENCE_STEP * level * (level + 1) / 2;
	}

	/// <summary>
	/// The highest level the experience reaches: 2999 gives 1, 3000 gives 2.
	/// </summary>
	public static int LevelAt(int experience)
	{
		int level = 0;
		while (level < MAX_LEVEL && ExperienceNeededForLevel(level + 1) <= experience)
		{
			level++;
		}
		return level;
	}

	private static List<int> CreateMultipliers()
	{
		List<int> multipliers = new List<int>();
		for (int level = 0; level <= MAX_LEVEL + 1; level++)
		{
			multipliers.Add(level + 1);
		}
		return multipliers;
	}
}
