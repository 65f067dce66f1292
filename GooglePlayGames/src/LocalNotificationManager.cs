/// <summary>
/// The device's local notifications, such as the one telling that the charge is full again. A
/// desktop build schedules none, so a refill has none to cancel.
/// </summary>
public class LocalNotificationManager
{
	private static readonly LocalNotificationManager instance = new LocalNotificationManager();

	public static LocalNotificationManager GetInstance()
	{
		return instance;
	}

	public void OnRefillComplete()
	{
	}
}
