/// <summary>
/// The race HUD's events: the rider, and the glider with its rider, coming in.
/// </summary>
public static class DashUIManager_Gameplay
{
	public const string RIDER_IN_EVENT = "riderIn";
	public const string GLIDER_RIDER_IN_EVENT = "gliderRiderIn";
}
