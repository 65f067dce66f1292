/// <summary>
/// What the app reports about where the player is: the id of the panel on show.
/// </summary>
public class AppTrackingInfo
{
	public string PanelId;
}
