using UnityEngine;

/// <summary>
/// The screen area the UI masks cover.
/// </summary>
public static class CameraMask
{
	/// <summary>
	/// Half the screen's size in pixels.
	/// </summary>
	public static Vector2 GetScreenRelativeHaf()
	{
		return new Vector2(Screen.width / 2f, Screen.height / 2f);
	}

	/// <summary>
	/// True on a screen of at least 1280 × 720 pixels.
	/// </summary>
	public static bool IsHighEndDevice()
	{
		return Mathf.Max(Screen.width, Screen.height) >= 1280 && Mathf.Min(Screen.width, Screen.height) >= 720;
	}
}
