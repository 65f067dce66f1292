/// <summary>
/// A leaderboard event's state: whether it is running or has ended.
/// </summary>
public class EventParamInfo
{
	public enum Status
	{
		ACTIVE,
		ENDED
	}

	public Status status;
}
