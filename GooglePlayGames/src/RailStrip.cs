/// <summary>
/// A speed strip on the track.
/// </summary>
public class RailStrip
{
	/// <summary>
	/// The speed a strip adds to a rider.
	/// </summary>
	public const float SPEED_BUMP = 10f;
}
