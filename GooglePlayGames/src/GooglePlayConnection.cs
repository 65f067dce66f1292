/// <summary>
/// The state of the connection to Google Play games.
/// </summary>
public static class GooglePlayConnection
{
	public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;
}
