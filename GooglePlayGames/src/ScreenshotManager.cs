using UnityEngine;

/// <summary>
/// Holds the last screenshot taken, for the share posts.
/// </summary>
public class ScreenshotManager : SingletonManager<ScreenshotManager>
{
	public Texture2D screenshot;
}
