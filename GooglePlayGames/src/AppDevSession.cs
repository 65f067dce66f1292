/// <summary>
/// The running app's settings: the frame rate animations are paced by.
/// </summary>
public static class AppDevSession
{
	public const float FloatFrameRate = 30f;
}
