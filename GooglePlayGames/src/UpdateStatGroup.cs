/// <summary>
/// Names of the events that update a group of player stats.
/// </summary>
public class UpdateStatGroup
{
	public const string DEATH = "death";
}
