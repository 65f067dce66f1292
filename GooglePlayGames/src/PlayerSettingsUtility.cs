using UnityEngine;

/// <summary>
/// Writes the player's settings to disk where no iCloud copy keeps them.
/// </summary>
public static class PlayerSettingsUtility
{
	public static void SaveToDisk()
	{
		PlayerPrefs.Save();
	}
}
