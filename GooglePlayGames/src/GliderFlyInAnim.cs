/// <summary>
/// The glider's fly-in animation: the event sent when it has finished.
/// </summary>
public static class GliderFlyInAnim
{
	public const string GLIDER_FLY_IN_COMPLETE_EVENT = "gliderFlyInComplete";
}
