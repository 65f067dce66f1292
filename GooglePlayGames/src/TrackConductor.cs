/// <summary>
/// Names of the events that move the track from one tileset to the next.
/// </summary>
public class TrackConductor
{
	public const string DEATH_ANIM = "deathAnim";
	public const string START = "trackConductorStart";
}
