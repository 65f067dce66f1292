/// <summary>
/// Plays the non-interactive sequences (NIS) and announces their start and end.
/// </summary>
public class NisPlayer
{
	public const string START_NIS = "start_nis";
	public const string END_NIS = "end_nis";
}
