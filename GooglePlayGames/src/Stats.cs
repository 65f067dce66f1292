/// <summary>
/// The player's special power-up for the run and the badges that change the track.
/// </summary>
public static class Stats
{
	public enum PowerUpType
	{
		None,
		Ricket
	}

	public static PowerUpType specialPowerup;
	public static bool hasLink1Badge;
}
