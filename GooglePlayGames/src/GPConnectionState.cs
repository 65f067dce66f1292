/// <summary>
/// The states of the connection to Google Play games.
/// </summary>
public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTED
}
