using UnityEngine;

/// <summary>
/// Whether the device is online.
/// </summary>
public static class ConnectionManager
{
	public static bool Connected
	{
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}
}
