/// <summary>
/// The device's registration for push notifications.
/// </summary>
public class PushNotificationManager
{
	public static readonly PushNotificationManager Instance = new PushNotificationManager();

	public bool Registered;

	public void RegisterDevice()
	{
		Registered = true;
	}

	public void UnregisterDevice()
	{
		Registered = false;
	}
}
