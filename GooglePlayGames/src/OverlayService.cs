/// <summary>
/// Whether a full-screen overlay covers the screens, which then ignore their buttons.
/// </summary>
public static class OverlayService
{
	public static bool IsOverlayActive;
}
