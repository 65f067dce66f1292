/// <summary>
/// The player has caught the boss; the event's value is the threshold the catch was judged by.
/// </summary>
public class BossCaughtParamInfo : EventParamsInfo
{
	public BossCaughtParamInfo(float caughtThreshold) : base(caughtThreshold)
	{
	}
}
