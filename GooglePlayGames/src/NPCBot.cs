/// <summary>
/// A computer racer the player is ranked against, by its score.
/// </summary>
public class NPCBot
{
	public int Score;
}
