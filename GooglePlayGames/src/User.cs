using UnityEngine;

/// <summary>
/// The player signed in on the device: their email, and whether the device is online.
/// </summary>
public static class User
{
	public static string Email = "";

	public static bool HavingConnection()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
