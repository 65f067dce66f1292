using UnityEngine;

/// <summary>
/// Helpers the game's screens share.
/// </summary>
public static class DashCommon
{
	/// <summary>
	/// A copy of the object, placed under the parent.
	/// </summary>
	public static GameObject Instantiate(GameObject original, Transform parent)
	{
		return Object.Instantiate(original, parent) as GameObject;
	}

	/// <summary>
	/// Shows the page at the address, under the title.
	/// </summary>
	public static void UrlPopUp(string url, string title)
	{
		Application.OpenURL(url);
	}
}
