/// <summary>
/// How hard a mission is, by the key the data uses: light, medium, hard, challenge or nightmare.
/// </summary>
public sealed class MissionDifficulty
{
	public static readonly MissionDifficulty[] difficulties =
	{
		new MissionDifficulty("light"),
		new MissionDifficulty("medium"),
		new MissionDifficulty("hard"),
		new MissionDifficulty("challenge"),
		new MissionDifficulty("nightmare")
	};

	private readonly string value;

	private MissionDifficulty(string value)
	{
		this.value = value;
	}

	/// <summary>
	/// The difficulty with this key; null for an unknown key.
	/// </summary>
	public static MissionDifficulty FromValue(string value)
	{
		foreach (MissionDifficulty difficulty in difficulties)
		{
			if (difficulty.value == value)
				return difficulty;
		}
		return null;
	}
}
