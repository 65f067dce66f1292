/// <summary>
/// The glider shown in the profile: the event sent when another glider is shown.
/// </summary>
public static class GliderProfileVisual
{
	public const string GLIDER_CHANGED_VISUAL_EVENT = "gliderChangedVisual";
}
