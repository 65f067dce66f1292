/// <summary>
/// Smooths the drum's turning; ROTATION events carry the turn under PARAM_ROTATION_DELTA.
/// </summary>
public class EventDampener
{
	public const string PARAM_ROTATION_DELTA = "rotationDelta";
}
