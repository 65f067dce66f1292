/// <summary>
/// The lane-drop flash: the event that switches its indicator on.
/// </summary>
public static class FlashLaneDropFX
{
	public const string INDICATOR_ON = "flashLaneDropIndicatorOn";
}
