/// <summary>
/// Reports to TalkingData analytics. This build sends no analytics, so a report records nothing.
/// </summary>
public class TalkingDataController
{
	public static readonly TalkingDataController Instance = new TalkingDataController();

	public void PushNotificationEvent(bool enabled)
	{
	}
}
