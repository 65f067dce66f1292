/// <summary>
/// Challenge counts sent as the value of a challenge event (read as EventParamsInfo.ChallengeEventInfo).
/// </summary>
public class ChallengeEventInfo
{
	public int numCompleted;
	public int numPending;
}
