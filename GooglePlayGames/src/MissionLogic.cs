/// <summary>
/// Rules shared by the missions.
/// </summary>
public static class MissionLogic
{
	/// <summary>
	/// How many mission difficulties there are.
	/// </summary>
	public static readonly int MissionDifficultyCount = MissionDifficulty.difficulties.Length;
}
