using UnityEngine;

/// <summary>
/// Opens web pages in the device's browser.
/// </summary>
public static class iPhoneUtils
{
	public static void openURLWithString(string url)
	{
		Application.OpenURL(url);
	}
}
