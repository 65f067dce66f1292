/// <summary>
/// The Thunderlog events the world drum screens log.
/// </summary>
public class ThunderlogApiGeneratedManager
{
	/// <summary>
	/// The one shared instance, built when the class is first used; callers reach these events
	/// through it.
	/// </summary>
	public static readonly ThunderlogApiGeneratedManager Instance = new ThunderlogApiGeneratedManager();

	/// <summary>
	/// Each event's name is its field's name, the text ThunderlogManager.LogCustomEvent writes to
	/// the log.
	/// </summary>
	public ThunderLoggerEvent s_played = new ThunderLoggerEvent("s_played");
	public ThunderLoggerEvent s_click_toonstv_button = new ThunderLoggerEvent("s_click_toonstv_button");
	/// <summary>
	/// A ping's outcome is told by which event of its success and failure pair is logged.
	/// </summary>
	public ThunderLoggerEvent s_ping_toons_request_success = new ThunderLoggerEvent("s_ping_toons_request_success");
	public ThunderLoggerEvent s_ping_toons_request_failure = new ThunderLoggerEvent("s_ping_toons_request_failure");
	public ThunderLoggerEvent s_ping_request_success = new ThunderLoggerEvent("s_ping_request_success");
	public ThunderLoggerEvent s_ping_request_failure = new ThunderLoggerEvent("s_ping_request_failure");
	public ThunderLoggerEvent s_ad_clicked_bottom_dock_event = new ThunderLoggerEvent("s_ad_clicked_bottom_dock_event");
}
