using FathomSchema;
using UnityEngine;

public class ScreenShot : SingletonManager<ScreenShot>
{
	/// <summary>
	/// The captured image is passed to this callback instead of being returned.
	/// </summary>
	public delegate void ScreenshotCallback(Texture2D screenShot);
	
	protected override void Awake()
	{}
	
	public void TakeScreenshot(ScreenshotCallback callback)
	{}

	public void TakeScreenshot(Rect screen, ScreenshotCallback callback)
	{}
}
