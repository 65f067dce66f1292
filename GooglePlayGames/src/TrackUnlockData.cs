/// <summary>
/// The player's unlock record for one track, linked to the track's definition once loaded.
/// </summary>
public class TrackUnlockData
{
	public TrackDefinition definition;
}
