/// <summary>
/// One difficulty setting of a level, listed in LevelData.LevelDefinition.difficulty.
/// </summary>
public class DifficultyLevelDefinition
{
}
