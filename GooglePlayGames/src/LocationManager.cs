/// <summary>
/// The player's location data, which the achievement badge waits for: loadResponse is its load's
/// answer, null until a load has started.
/// </summary>
public class LocationManager
{
	public static readonly LocationManager _Instance = new LocationManager();

	public LoadResponse loadResponse;
}
