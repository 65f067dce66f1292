using UnityEngine;

/// <summary>
/// The game's version as the information window shows it.
/// </summary>
public class VersionUtil
{
	public static readonly VersionUtil Instance = new VersionUtil();

	private string version;

	/// <summary>
	/// Reads the version again from the application.
	/// </summary>
	public void UpdateVersionInfo()
	{
		version = Application.version;
	}

	public string GetVersion()
	{
		return version;
	}
}
