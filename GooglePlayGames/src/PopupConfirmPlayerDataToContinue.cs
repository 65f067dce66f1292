/// <summary>
/// Asks the player to confirm the player data read from the server before the special event
/// goes on.
/// </summary>
public class PopupConfirmPlayerDataToContinue : PopUpGOAbstract
{
	/// <summary>
	/// Opens the popup for the player just read.
	/// </summary>
	public static void Show(UWS_Player player)
	{
		GuiManager.OpenPopUp(typeof(PopupConfirmPlayerDataToContinue), false, player);
	}
}
