/*
 * Captures a screen rectangle into a new texture and passes it to a callback, from a coroutine
 * that waits until the frame has been drawn.
 */
using FathomSchema;
using UnityEngine;

public class ScreenShot : SingletonManager<ScreenShot>
{
	public delegate void ScreenshotCallback(Texture2D screenShot);
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	public void TakeScreenshot(ScreenshotCallback callback)
	{
		TakeScreenshot(new Rect(0, 0, Screen.width, Screen.height), callback);
	}

	public void TakeScreenshot(Rect screen, ScreenshotCallback callback)
	{
		StartCoroutine(CaptureAtEndOfFrame(screen, callback));
	}

	/// <summary>
	/// The screen is read once the frame has been drawn.
	/// </summary>
	private System.Collections.IEnumerator CaptureAtEndOfFrame(Rect screen, ScreenshotCallback callback)
	{
		yield return new WaitForEndOfFrame();

		// Width and height are truncated to whole pixels; the texture is RGB24 with no mipmaps.
		Texture2D screenShot = new Texture2D((int)screen.width, (int)screen.height, TextureFormat.RGB24, false);
		screenShot.ReadPixels(screen, 0, 0);
		screenShot.Apply();
		callback(screenShot);
	}
}
