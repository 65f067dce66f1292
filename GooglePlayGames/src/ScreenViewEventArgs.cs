/// <summary>
/// What a screen view reported to analytics tells.
/// </summary>
public class ScreenViewEventArgs
{
	/// <summary>
	/// The screen changes reported.
	/// </summary>
	public enum ScreenType
	{
		Clicked_ArenaLobby_Leaderboard,
		Clicked_Events_To_Lobby,
		Clicked_MapNode_To_Lobby,
		Clicked_Settings_To_Lobby,
		Clicked_Shop_To_Lobby
	}
}
