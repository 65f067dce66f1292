/// <summary>
/// A racer's way along the track: the splines it can ride, by spline index.
/// </summary>
public class TrackArc
{
	public Spline[] Spline;
}
