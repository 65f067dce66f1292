/// <summary>
/// The kind of a beat, the timed or scored event that moves the track on to its next zone.
/// </summary>
public enum BeatType
{
}
