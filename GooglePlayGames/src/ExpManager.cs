/// <summary>
/// The selected character's experience: the names of the events posted when it changes, and the
/// experience each level needs, one more EXPERIENCE_PER_LEVEL a level (level 2 needs 3000).
/// </summary>
public static class ExpManager
{
	public const string CHARACTER_EXPERIENCE_GAIN = "characterExperienceGain";
	public const string CHARACTER_EXPERIENCE_LOSS = "characterExperienceLoss";
	public const string CHARACTER_LEVEL_GAIN = "characterLevelGain";
	public const string CHARACTER_LEVEL_LOSS = "characterLevelLoss";
	public const string CHARACTER_ESCAPED_MAX_LEVEL = "characterEscapedMaxLevel";

	public const int EXPERIENCE_PER_LEVEL = 1000;
}
