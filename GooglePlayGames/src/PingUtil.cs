/// <summary>
/// Checks whether an address can be reached: only while the device is online.
/// </summary>
public class PingUtil
{
	public static readonly PingUtil Instance = new PingUtil();

	public bool CanPingURL(string url)
	{
		return ConnectionManager.Connected;
	}
}
