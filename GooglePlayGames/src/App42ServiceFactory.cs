/// <summary>
/// Names as the App42 services accept them.
/// </summary>
public static class App42ServiceFactory
{
	/// <summary>
	/// The room id with only letters, digits and underscores: "tether ball-2" gives
	/// "tether_ball_2".
	/// </summary>
	public static string FormatApp42FriendlyRoomId(string roomId)
	{
		return System.Text.RegularExpressions.Regex.Replace(roomId, "[^A-Za-z0-9_]", "_");
	}
}
