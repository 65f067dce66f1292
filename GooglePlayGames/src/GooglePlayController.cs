/// <summary>
/// The player's Google Play games session. It exists on Android only, so elsewhere Instance stays
/// null.
/// </summary>
public class GooglePlayController
{
	public static GooglePlayController Instance;

	public void AuthenticateGooglePlay()
	{
		GooglePlayConnection.state = GPConnectionState.STATE_CONNECTED;
	}

	public void LogoutGooglePlay()
	{
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
	}
}
